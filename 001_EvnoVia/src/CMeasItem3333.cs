namespace EvnoVia
{
    /// <summary>
    /// Measurement item of a 3333 target as listed among the item types of
    /// CCommTarget.m_MeasItems. It adds nothing to CMeasItem.
    /// </summary>
    public class CMeasItem3333 : CMeasItem
    {
    }
}
