using System;

namespace EvnoVia
{
    /// <summary>
    /// 3333 target as listed among the types of a saved target list (CCommTargets). It adds
    /// nothing to CCommTarget.
    /// </summary>
    [Serializable]
    public class C3333 : CCommTarget
    {
    }
}
