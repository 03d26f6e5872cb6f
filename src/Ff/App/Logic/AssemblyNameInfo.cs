/*
 * Parses a display-form assembly name of exactly four comma-separated parts: name, Version,
 * Culture and PublicKeyToken. The values go into fields exposed by read-only properties, and
 * ToString rebuilds them in that canonical form.
 */
using System;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.App.Logic {
  public class AssemblyNameInfo {
    private string name;
    private AssemblyVersionInfo version;
    private string culture;
    private string publicKeyToken;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public AssemblyNameInfo(string assemblyName) {
      if (String.IsNullOrEmpty(assemblyName))
        throw new ArgumentNullException("assemblyName");

      if (assemblyName.StartsWith(","))
        throw new ArgumentException(
          String.Format("The assembly name {0} is malformed.", assemblyName), "assemblyName");

      // Any other part count is rejected, including a name that carries an extra attribute.
      string[] parts = assemblyName.Split(',');
      if (parts.Length != 4)
        throw new ArgumentException(
          String.Format("The assembly name {0} is malformed.", assemblyName), "assemblyName");

      for (int i = 0; i < parts.Length; i++)
        parts[i] = parts[i].Trim();

      this.name = parts[0];

      // Prefixes match without regard to case. "version=" is 8 characters long, so a part shorter
      // than 9 characters, which has an empty value, is rejected.
      if (!parts[1].ToLower().StartsWith("version=") || parts[1].Length < 9)
        throw new ArgumentException(
          String.Format("The assembly name {0} is malformed.", assemblyName), "assemblyName");
      this.version = new AssemblyVersionInfo(parts[1].Substring(8));

      if (!parts[2].ToLower().StartsWith("culture=") || parts[2].Length < 9)
        throw new ArgumentException(
          String.Format("The assembly name {0} is malformed.", assemblyName), "assemblyName");
      this.culture = parts[2].Substring(8);

      // This prefix is 15 characters long, so 16 characters is the shortest part accepted.
      if (!parts[3].ToLower().StartsWith("publickeytoken=") || parts[3].Length < 16)
        throw new ArgumentException(
          String.Format("The assembly name {0} is malformed.", assemblyName), "assemblyName");
      this.publicKeyToken = parts[3].Substring(15);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString() {
      return String.Format("{0}, Version={1}, Culture={2}, PublicKeyToken={3}", name, version, culture, publicKeyToken);
    }

    public string Name {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return name; }
    }

    public AssemblyVersionInfo Version {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return version; }
    }

    public string PublicKeyToken {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return publicKeyToken; }
    }

    public string Culture {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return culture; }
    }
  }
}
