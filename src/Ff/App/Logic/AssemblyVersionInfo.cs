using System;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.App.Logic
{
    public class AssemblyVersionInfo : IComparable<AssemblyVersionInfo>, IComparable
    {
        private int major;
        private int minor;
        private int build;
        private int revision;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssemblyVersionInfo(string version)
        {
            // An empty string is rejected with the same ArgumentNullException as null.
            if (String.IsNullOrEmpty(version))
                throw new ArgumentNullException("version");

            // "1.2.3" yields three parts and is rejected below, while "1..2.3" yields four parts
            // with an empty one, which then fails in Int32.Parse.
            var subVersion = version.Split('.');

            if (subVersion.Length != 4)
                throw new ArgumentException("Malformed assembly version: " + version, "version");

            // Only FormatException is wrapped, so a part outside the Int32 range surfaces as the
            // OverflowException from Int32.Parse.
            try
            {
                major = Int32.Parse(subVersion[0]);
                minor = Int32.Parse(subVersion[1]);
                build = Int32.Parse(subVersion[2]);
                revision = Int32.Parse(subVersion[3]);
            }
            catch (FormatException fex)
            {
                throw new ArgumentException("Malformed assembly version: " + version, "version", fex);
            }
        }

        public int Major
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return major;
            }
        }

        public int Minor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return minor;
            }
        }

        public int Build
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return build;
            }
        }

        public int Revision
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return revision;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssemblyComparisionResult CompareTo(AssemblyVersionInfo other)
        {
            const AssemblyComparisionResult lower = AssemblyComparisionResult.Lower;
            const AssemblyComparisionResult higher = AssemblyComparisionResult.Higher;

            // Int32.CompareTo returns exactly -1, 0 or 1, which the == -1 tests in this method
            // rely on.
            var majorComparison = major.CompareTo(other.major);

            if (majorComparison != 0)
            {
                return majorComparison == -1 ? AssemblyComparisionResult.LowerMajor | lower : AssemblyComparisionResult.HigherMajor | higher;
            }

            var minorComparison = minor.CompareTo(other.minor);

            if (minorComparison != 0)
            {
                return minorComparison == -1 ? AssemblyComparisionResult.LowerMinor | lower : AssemblyComparisionResult.HigherMinor | higher;
            }

            var buildComparison = build.CompareTo(other.build);

            if (buildComparison != 0)
            {
                return buildComparison == -1 ? AssemblyComparisionResult.LowerBuild | lower : AssemblyComparisionResult.HigherBuild | higher;
            }

            var revisionComparison = revision.CompareTo(other.revision);

            if (revisionComparison != 0)
            {
                return revisionComparison == -1 ? AssemblyComparisionResult.LowerRevision | lower : AssemblyComparisionResult.HigherRevision | higher;
            }

            return AssemblyComparisionResult.Same;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        int IComparable<AssemblyVersionInfo>.CompareTo(AssemblyVersionInfo other)
        {
            var result = CompareTo(other);

            // Converts the flag result to a sign: 0 for Same, -1 when the Lower flag is present,
            // and 1 otherwise.
            if ((result & AssemblyComparisionResult.Same) == AssemblyComparisionResult.Same)
            {
                return 0;
            }

            if ((result & AssemblyComparisionResult.Lower) == AssemblyComparisionResult.Lower)
            {
                return -1;
            }

            return 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        int IComparable.CompareTo(object obj)
        {
            // Any obj that is not an AssemblyVersionInfo makes the cast throw
            // InvalidCastException.
            return ((IComparable<AssemblyVersionInfo>)this).CompareTo((AssemblyVersionInfo)obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return String.Format("{0}.{1}.{2}.{3}", Major, Minor, Build, Revision);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator <(AssemblyVersionInfo info1, AssemblyVersionInfo info2)
        {
            // Relies on the interface method returning exactly -1, 0 or 1, so an equality test
            // against -1 is enough.
            return ((IComparable)info1).CompareTo(info2) == -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator >(AssemblyVersionInfo info1, AssemblyVersionInfo info2)
        {
            return ((IComparable)info1).CompareTo(info2) == 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator >=(AssemblyVersionInfo info1, AssemblyVersionInfo info2)
        {
            return ((IComparable)info1).CompareTo(info2) >= 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator <=(AssemblyVersionInfo info1, AssemblyVersionInfo info2)
        {
            return ((IComparable)info1).CompareTo(info2) <= 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // A null or differently typed obj returns false without calling CompareTo.
            return obj is AssemblyVersionInfo ? CompareTo((AssemblyVersionInfo)obj) == AssemblyComparisionResult.Same : false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Hashes the dotted string, so versions that Equals treats as equal produce the same
            // hash.
            return ToString().GetHashCode();
        }
    }
}
