namespace XPROCESSCONTROLLib
{
    internal sealed partial class _IXProcessControlCtlEvents_EventProvider
    {
        
        /// <summary>
        /// Teardown called by Dispose. Once Init has set up the connection point, it unadvises the
        /// cookie of every sink helper in the list and then lets go of the connection point and the
        /// list. Before Init, or after a failed Init, both fields are null and it does nothing.
        /// </summary>
        public void Finalize()
        {
            if (m_ConnectionPoint == null)
            {
                return;
            }
            foreach (object sink in m_aEventSinkHelpers)
            {
                m_ConnectionPoint.Unadvise(((global::XPROCESSCONTROLLib._IXProcessControlCtlEvents_SinkHelper)(sink)).m_dwCookie);
            }
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
    }
}
