using System;

namespace Alrato.Ff.App.Logic
{
    /// <summary>
    /// Outcome of <see cref="AssemblyVersionInfo.CompareTo(AssemblyVersionInfo)"/>: Same, or
    /// Lower/Higher combined with the part of the version that differs first. Every value is a bit
    /// of its own, so the direction and the level can be tested apart.
    /// </summary>
    [Flags]
    public enum AssemblyComparisionResult
    {
        Same = 0x001,
        Lower = 0x002,
        Higher = 0x004,
        LowerMajor = 0x008,
        HigherMajor = 0x010,
        LowerMinor = 0x020,
        HigherMinor = 0x040,
        LowerBuild = 0x080,
        HigherBuild = 0x100,
        LowerRevision = 0x200,
        HigherRevision = 0x400
    }
}
