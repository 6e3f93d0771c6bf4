namespace EvnoVia
{
    /// <summary>Data type index of a CMeasItem for the value itself.</summary>
    public enum MeasValStat
    {
        ActualValue = 0,
    }

    /// <summary>Data type indices of a CMeasItem for its maximum and minimum.</summary>
    public enum MeasItemState
    {
        MAX = 1,
        MIN = 2,
    }
}
