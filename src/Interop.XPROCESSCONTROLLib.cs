/*
 * Declares the managed view of a COM control, so .NET code can call it through the runtime's COM
 * interop. Window names go in as BSTR strings, and handles, a window count and screen rectangles
 * come back through integer out or ref parameters. A creatable coclass forwards the same calls
 * under matching DispIds, and an outgoing event interface is declared with no methods. A sealed
 * sink helper and an internal event provider hold the connection-point plumbing: the provider is
 * built on the COM object, Init then looks up the event connection point and starts an empty sink
 * list, and Dispose runs Finalize and then suppresses finalization. Warning 1591, missing XML
 * documentation on public members, is switched off until the restore at the end.
 */
#pragma warning disable 1591

namespace XPROCESSCONTROLLib
{
    /// <summary>Dispatch interface for XProcessControlCtl Control</summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.GuidAttribute("1BC97412-9258-4FEE-AD5C-647654A9249B")]
    public interface IXProcessControlCtl
    {
        
        /// <summary>SetWindowHandle</summary>
        /// <param name="bstrSetWnd" type="string">
        ///   <paramref name="string&#xA;"/>
        /// </param>
        /// <param name="lHandle" type="int">
        ///   <paramref name="int&#xA;"/>
        /// </param>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetWindowHandle(
                        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSetWnd, 
                        [global::System.Runtime.InteropServices.InAttribute()] int lHandle);
        
        /// <summary>RequestScreenOptimization</summary>
        /// <param name="bstrSetWnd" type="string">
        ///   <paramref name="string&#xA;"/>
        /// </param>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RequestScreenOptimization(
                        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSetWnd);
        
        /// <summary>FindLivePos</summary>
        /// <param name="pX" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        /// <param name="pY" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        /// <param name="pWidth" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        /// <param name="pHeight" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        /// <param name="pX2" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        /// <param name="pY2" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        /// <param name="pWidth2" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        /// <param name="pHeight2" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        /// <param name="pDualMon" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FindLivePos(
                        out int pX, 
                        out int pY, 
                        out int pWidth, 
                        out int pHeight, 
                        out int pX2, 
                        out int pY2, 
                        out int pWidth2, 
                        out int pHeight2, 
                        out int pDualMon);
        
        /// <summary>FindSearchPos</summary>
        /// <param name="pX" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        /// <param name="pY" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        /// <param name="pWidth" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        /// <param name="pHeight" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FindSearchPos(
                        out int pX, 
                        out int pY, 
                        out int pWidth, 
                        out int pHeight);
        
        /// <summary>FindConfigPos</summary>
        /// <param name="pX" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        /// <param name="pY" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        /// <param name="pWidth" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        /// <param name="pHeight" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FindConfigPos(
                        out int pX, 
                        out int pY, 
                        out int pWidth, 
                        out int pHeight);
        
        /// <summary>SwitchProcess</summary>
        /// <param name="bstrSrcWnd" type="string">
        ///   <paramref name="string&#xA;"/>
        /// </param>
        /// <param name="bstrDestWnd" type="string">
        ///   <paramref name="string&#xA;"/>
        /// </param>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SwitchProcess(
                        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSrcWnd, 
                        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrDestWnd);
        
        /// <summary>NotifyInternalConfigChanged</summary>
        /// <param name="bstrValueName" type="string">
        ///   <paramref name="string&#xA;"/>
        /// </param>
        /// <param name="varValueData" type="C719AF2B-B592-11D1-B7EC-0060970DF8FC">
        ///   <paramref name="VARIANT&#xA;"/>
        /// </param>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void NotifyInternalConfigChanged(
                        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrValueName, 
                        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object varValueData);
        
        /// <summary>GetWindowHandle</summary>
        /// <param name="bstrGetWnd" type="string">
        ///   <paramref name="string&#xA;"/>
        /// </param>
        /// <param name="plHandle" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetWindowHandle(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrGetWnd, 
                        ref int plHandle);
        
        /// <summary>FindMapPos</summary>
        /// <param name="pX" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        /// <param name="pY" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        /// <param name="pWidth" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        /// <param name="pHeight" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FindMapPos(
                        out int pX, 
                        out int pY, 
                        out int pWidth, 
                        out int pHeight);
        
        /// <summary>GetWindowCount</summary>
        /// <param name="lCount" type="int&amp;">
        ///   <paramref name="int*&#xA;"/>
        /// </param>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetWindowCount(
                        out int lCount);
    }
    
    /// <summary>Dispatch interface for XProcessControlCtl Control</summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.CoClassAttribute(typeof(XProcessControlCtlClass))]
    [global::System.Runtime.InteropServices.GuidAttribute("1BC97412-9258-4FEE-AD5C-647654A9249B")]
    public interface XProcessControlCtl : IXProcessControlCtl
    {
        
    }

    /// <summary>_IXProcessControlCtlEvents</summary>
    [global::System.Runtime.InteropServices.GuidAttribute("29DDB99A-583B-40E1-B1D5-A5E17B4A13D3")]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _IXProcessControlCtlEvents
    {
    }

    /// <summary>_IXProcessControlCtlEvents_Event</summary>
    public interface _IXProcessControlCtlEvents_Event
    {
    }


    /// <summary>
    /// Creatable coclass (FCanCreate) behind the XProcessControlCtl interface, whose CoClass
    /// attribute lets C# code write new XProcessControlCtl() and get an instance of this type,
    /// activated from the GUID given here. ClassInterfaceType.None means no class interface is
    /// generated, so callers reach members through IXProcessControlCtl. Each extern InternalCall
    /// method is routed by the runtime to the COM object under the same DispId as the interface
    /// declaration. A failing HRESULT surfaces as a COMException, so out values must not be read
    /// after a throw. GetWindowHandle takes its handle by ref, so the caller must assign it first.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.GuidAttribute("FA6E2EA9-D816-4F00-940B-609C9E8847A4")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("XPROCESSCONTROLLib._IXProcessControlCtlEvents\0\0")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class XProcessControlCtlClass : IXProcessControlCtl, XProcessControlCtl, _IXProcessControlCtlEvents_Event
    {
        
        /// <summary>SetWindowHandle</summary>
        /// <param name="bstrSetWnd" type="string">
        ///   <paramref name="string&#xA;"/>
        /// </param>
        /// <param name="lHandle" type="int">
        ///   <paramref name="int&#xA;"/>
        /// </param>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetWindowHandle(
                        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSetWnd, 
                        [global::System.Runtime.InteropServices.InAttribute()] int lHandle);
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RequestScreenOptimization(
                        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSetWnd);

        /// <remarks/>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FindLivePos(
                        out int pX, 
                        out int pY, 
                        out int pWidth, 
                        out int pHeight, 
                        out int pX2, 
                        out int pY2, 
                        out int pWidth2, 
                        out int pHeight2, 
                        out int pDualMon);
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FindSearchPos(
                        out int pX, 
                        out int pY, 
                        out int pWidth, 
                        out int pHeight);

        /// <remarks/>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FindConfigPos(
                        out int pX, 
                        out int pY, 
                        out int pWidth, 
                        out int pHeight);
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SwitchProcess(
                        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSrcWnd, 
                        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrDestWnd);
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void NotifyInternalConfigChanged(
                        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrValueName, 
                        [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object varValueData);

        /// <remarks/>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetWindowHandle(
                        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrGetWnd, 
                        ref int plHandle);

        /// <remarks/>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FindMapPos(
                        out int pX, 
                        out int pY, 
                        out int pWidth, 
                        out int pHeight);
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetWindowCount(
                        out int lCount);
    }
    
    /// <summary>
    /// Hidden (FHidden) sink class implementing the event interface; because that interface
    /// declares no methods, an instance receives no calls and carries only its cookie field.
    /// ClassInterfaceType.None keeps a generated class interface out of COM's view.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IXProcessControlCtlEvents_SinkHelper : _IXProcessControlCtlEvents
    {
        
        /// <remarks/>
        public int m_dwCookie;
        
        /// <summary>
        /// Internal, so only code in this assembly can construct a sink, while the public cookie
        /// field can still be written by any holder of an instance.
        /// </summary>
        internal _IXProcessControlCtlEvents_SinkHelper()
        {
            // Sets the cookie to zero, the value the field would default to anyway, so a sink that
            // has never been given a cookie reads as 0.
            m_dwCookie = 0;
        }
    }
    
    internal sealed partial class _IXProcessControlCtlEvents_EventProvider : _IXProcessControlCtlEvents_Event, System.IDisposable
    {
        
        /// <summary>
        /// Source of connection points, taken from the constructor argument and never reassigned
        /// afterward; it is null if the constructor received null.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Untyped list meant for sink helpers; it stays null until Init runs, and every call to
        /// Init replaces it with a new empty list, dropping whatever it held.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Event connection point resolved by Init; it stays null before Init finishes, including
        /// when the lookup throws.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Resolves the connection point for _IXProcessControlCtlEvents and creates the sink list.
        /// Both steps depend on m_ConnectionPointContainer from the constructor, so with a null
        /// container the lookup throws NullReferenceException and neither field is set. Calling
        /// Init a second time repeats the lookup and starts a fresh, empty list.
        /// </summary>
        private void Init()
        {
            // Receives the connection point from the lookup; the out parameter overwrites this
            // initial null.
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
            // Reads the GUID from the GuidAttribute on the event interface,
            // 29DDB99A-583B-40E1-B1D5-A5E17B4A13D3, which the container matches against its
            // outgoing interfaces. It is held in a local because FindConnectionPoint takes the
            // GUID by ref.
            global::System.Guid eventsGuid = typeof(_IXProcessControlCtlEvents).GUID;
            // Asks the container for the connection point of the outgoing interface named by
            // eventsGuid. A failing HRESULT from the container surfaces here as an exception, before
            // m_ConnectionPoint or the sink list is assigned.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out pICP);
            // Assigned only once the lookup has returned, so a throwing lookup leaves this field
            // as it was.
            m_ConnectionPoint = pICP;
            // Created last, so the list exists only when the connection point was found. As an
            // untyped ArrayList it stores entries as object, and readers must cast them back.
            m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Wraps the COM object that raises the events. The constructor only stores the container
        /// and does not call Init, so the connection point and the sink list remain null when it
        /// returns.
        /// </summary>
        public _IXProcessControlCtlEvents_EventProvider(object container)
        {
            // The explicit cast asks the COM object for IConnectionPointContainer and throws
            // InvalidCastException if the object does not support it. A null argument passes the
            // cast and is stored as null, which only fails later, when Init uses it.
            m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Implements IDisposable by running the class's Finalize method directly and then telling
        /// the garbage collector to skip finalization of this object.
        /// </summary>
        public void Dispose()
        {
            // Runs the cleanup on the calling thread at the moment of disposal, rather than
            // leaving it to the garbage collector.
            Finalize();
            // Reached only if Finalize returns normally; an exception from Finalize skips this
            // call, which leaves the object's finalization status unchanged.
            global::System.GC.SuppressFinalize(this);
        }
    }
}

#pragma warning restore 1591
