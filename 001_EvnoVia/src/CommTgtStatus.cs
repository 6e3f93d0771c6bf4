namespace EvnoVia
{
    /// <summary>Target states beyond CCommTarget.STATUS, compared with CCommTarget.m_Status.</summary>
    public static class CommTgtStatus
    {
        /// <summary>A target switched off by the user; no CCommTarget sets it on its own.</summary>
        public const CCommTarget.STATUS DisableUnChecked = (CCommTarget.STATUS)(-2);
    }
}
