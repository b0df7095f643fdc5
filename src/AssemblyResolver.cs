/*
 * Loads assemblies the runtime cannot find from resources embedded in the executing assembly, on
 * demand. OnAssemblyResolve first returns null for names already known to be missing. It then
 * reuses any loaded assembly with the same simple name and culture, and otherwise asks
 * AttemptLoad. AttemptLoad maps a lower-case, culture-prefixed key to an embedded assembly
 * resource and, when one exists, a symbol resource. Resource names ending in ".compressed" are
 * inflated into memory first, misses are cached by full display name under a lock, and
 * RegisterResolver hooks the handler into the current AppDomain at most once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Helper: Load additional .NET dlls (only done on demand)
/// </summary>
internal static class AssemblyResolver
{
    /// <summary>
    /// Guards pcNotFoundCache, since AssemblyResolve can be raised on more than one thread at once.
    /// </summary>
    private static object pcNotFoundLock;
    /// <summary>
    /// Full requested names that no resource could supply; only the presence of a key is checked,
    /// so a repeat request returns null without touching the resources again.
    /// </summary>
    private static Dictionary<string, bool> pcNotFoundCache;
    /// <summary>
    /// Maps a key built by GetResourceKey to the manifest resource name that holds the assembly
    /// bytes.
    /// </summary>
    private static Dictionary<string, string> pcResourceMap;
    /// <summary>
    /// Same keys, mapped to symbol resources; a key with no entry here is loaded without symbols.
    /// </summary>
    private static Dictionary<string, string> pcSymbolMap;
    /// <summary>
    /// 0 until RegisterResolver first runs, then 1 for the life of the process.
    /// </summary>
    private static int miRegistered;

    static AssemblyResolver() {
        pcNotFoundLock = new object();
        pcNotFoundCache = new Dictionary<string, bool>();
        pcResourceMap = new Dictionary<string, string>();
        pcSymbolMap = new Dictionary<string, string>();

        pcResourceMap.Add("embedded.key01", "embedded.resource01");
        pcResourceMap.Add("embedded.key02", "embedded.resource02");
        pcSymbolMap.Add("embedded.key02", "embedded.symbols02");
        pcResourceMap.Add("embedded.key03", "embedded.resource03");
        pcResourceMap.Add("embedded.key04", "embedded.resource04");
        pcResourceMap.Add("embedded.key05", "embedded.resource05");
        pcResourceMap.Add("embedded.key06", "embedded.resource06");
        pcResourceMap.Add("embedded.key07", "embedded.resource07");
        pcResourceMap.Add("embedded.key08", "embedded.resource08");
        pcResourceMap.Add("embedded.key09", "embedded.resource09");
        pcResourceMap.Add("embedded.key10", "embedded.resource10");
        pcResourceMap.Add("embedded.key11", "embedded.resource11");
        pcResourceMap.Add("embedded.key12", "embedded.resource12");
        pcResourceMap.Add("embedded.key13", "embedded.resource13");
        pcResourceMap.Add("embedded.key14", "embedded.resource14");
        pcResourceMap.Add("embedded.key15", "embedded.resource15");
    }

    /// <summary>
    /// A null culture and the invariant culture both give an empty name, so they compare equal in
    /// GetLoadedAssembly.
    /// </summary>
    private static string GetCultureName(CultureInfo aoValue)
    {
        if (aoValue == null)
        {
            return string.Empty;
        }
        return aoValue.Name;
    }

    /// <summary>
    /// Version and public key token are not compared, so any loaded assembly with the same simple
    /// name and culture answers the request, whatever its version.
    /// </summary>
    private static System.Reflection.Assembly GetLoadedAssembly (System.Reflection.AssemblyName aoName)
    {
        foreach (var laAssembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            var saName = laAssembly.GetName();
            if (string.Equals(saName.Name, aoName.Name, StringComparison.InvariantCultureIgnoreCase) &&
                string.Equals(GetCultureName(saName.CultureInfo), GetCultureName(aoName.CultureInfo), StringComparison.InvariantCultureIgnoreCase))
            {
                return laAssembly;
            }
        }
        return null;
    }

    private static string GetResourceKey(System.Reflection.AssemblyName aoName)
    {
        // Example: a request for "Foo" with no culture gives "foo"; the same name with culture
        // de-DE gives "de-de.foo".
        string crResourceKey = aoName.Name.ToLowerInvariant();
        if (aoName.CultureInfo != null && !string.IsNullOrEmpty(aoName.CultureInfo.Name))
        {
            crResourceKey = (GetCultureName(aoName.CultureInfo) + "." + crResourceKey).ToLowerInvariant();
        }
        return crResourceKey;
    }

    private static void Copystream(System.IO.Stream input, System.IO.Stream output)
    {
        byte[] ciArray = new byte[81920];
        int ciBytes;
        while ((ciBytes = input.Read(ciArray, 0, ciArray.Length)) != 0)
        {
            output.Write(ciArray, 0, ciBytes);
        }
    }

    /// <summary>
    /// The caller owns the returned stream, which is null when no resource has the given name.
    /// </summary>
    private static System.IO.Stream OpenStream (string aoResource)
    {
        System.Reflection.Assembly coAsm = System.Reflection.Assembly.GetExecutingAssembly();
        if (aoResource.EndsWith(".compressed"))
        {
            // This loads the file
            using (System.IO.Stream csCompressedStream = coAsm.GetManifestResourceStream(aoResource))
            using (System.IO.Compression.DeflateStream csDeflateStream = new System.IO.Compression.DeflateStream(csCompressedStream, System.IO.Compression.CompressionMode.Decompress))
            {
                System.IO.MemoryStream csUncompressedStream = new System.IO.MemoryStream();
                Copystream(csDeflateStream, csUncompressedStream);
                // Rewinds so the caller reads from the start and not from the end left by the
                // copy.
                csUncompressedStream.Position = 0;
                return csUncompressedStream;
            }
        }
        return coAsm.GetManifestResourceStream(aoResource);
    }

    private static System.IO.Stream GetResourceStreamValue(Dictionary<string, string> aoResourceMap, string aoKey)
    {
        string lcValue;
        if (aoResourceMap.TryGetValue(aoKey, out lcValue))
        {
            return OpenStream(lcValue);
        }
        return null;
    }

    private static byte[] StreamToByteArray(System.IO.Stream aoValue)
    {
        // Sizes the buffer from Length, so the stream must report its length, as manifest resource
        // streams and MemoryStream do.
        byte[] crBuffer = new byte[aoValue.Length];
        aoValue.Read(crBuffer, 0, crBuffer.Length);
        return crBuffer;
    }

    /// <summary>
    /// Returns null when no assembly resource exists for the key. The assembly stream is disposed
    /// before the symbol stream is opened, and Assembly.Load gets symbol bytes only when a symbol
    /// resource is found.
    /// </summary>
    private static System.Reflection.Assembly AttemptLoad(Dictionary<string, string> aoResourceMap1, Dictionary<string, string> aoResourceMap2, System.Reflection.AssemblyName aoName)
    {
        string crResourceKey = GetResourceKey(aoName);
        System.IO.Stream csStream = GetResourceStreamValue(aoResourceMap1, crResourceKey);
        byte[] ciArray;
        try
        {
            if (csStream == null)
            {
                return null;
            }
            ciArray = StreamToByteArray(csStream);
        }
        finally
        {
            if (csStream != null)
            {
                csStream.Dispose();
            }
        }
        System.IO.Stream csStream2 = GetResourceStreamValue(aoResourceMap2, crResourceKey);
        try
        {
            if (csStream2 != null)
            {
                byte[] ciArray2 = StreamToByteArray(csStream2);
                return System.Reflection.Assembly.Load(ciArray, ciArray2);
            }
        }
        finally
        {
            if (csStream2 != null)
            {
                csStream2.Dispose();
            }
        }
        return System.Reflection.Assembly.Load(ciArray);
    }

    /// <summary>
    /// On a miss the name is cached first. A retargetable name is then passed back to
    /// Assembly.Load, and any other miss returns null so the runtime reports the failure.
    /// </summary>
    public static System.Reflection.Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
    {
        string lsName = args.Name;

        var laName = new System.Reflection.AssemblyName(lsName);

        // The cache key is the full display name, so the same simple name with another version is
        // a separate entry.
        lock (pcNotFoundLock)
        {
            if (pcNotFoundCache.ContainsKey(lsName))
            {
                return null;
            }
        }

        var laAssembly = GetLoadedAssembly(laName);
        if (laAssembly != null)
        {
            return laAssembly;
        }
        laAssembly = AttemptLoad(pcResourceMap, pcSymbolMap, laName);
        if (laAssembly == null)
        {
            lock (pcNotFoundLock)
            {
                pcNotFoundCache[lsName] = true;
            }
            if ((laName.Flags & System.Reflection.AssemblyNameFlags.Retargetable) != 0)
            {
                laAssembly = System.Reflection.Assembly.Load(laName);
            }
        }
        return laAssembly;
    }

    public static void RegisterResolver(bool abValue)
    {
        // Only the first call has an effect, whatever its argument; a first call with false still
        // sets the flag, so later calls cannot hook the handler.
        if (Interlocked.Exchange(ref AssemblyResolver.miRegistered, 1) == 1)
        {
            return;
        }
        if (abValue)
        {
            AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolver.OnAssemblyResolve;
        }
    }
}
