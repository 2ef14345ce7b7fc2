// Stand-in for Android's Java classes (Mono.Android), for building and running the library here.
// Java.Lang, Java.Util, Java.IO and Java.Net hand on to their .NET twins.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Java.Lang
{
    public class Object : IDisposable, Java.Interop.IJavaPeerable, Android.Runtime.IJavaObject
    {
        static long lastHandle;
        IntPtr handle;
        internal readonly System.Object Value;

        public Object() { handle = new IntPtr(System.Threading.Interlocked.Increment(ref lastHandle)); }
        public Object(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { handle = javaReference; }
        internal Object(System.Object value) : this() { Value = value; }

        public IntPtr Handle => handle;
        public virtual Java.Interop.JniPeerMembers JniPeerMembers => null;
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => GetType();

        protected void SetHandle(IntPtr value, Android.Runtime.JniHandleOwnership transfer) { handle = value; }

        public void Dispose() { Dispose(true); }
        protected virtual void Dispose(bool disposing) { }

        public override string ToString() => Value?.ToString() ?? base.ToString();
        public override bool Equals(System.Object obj) => Value != null ? obj is Object o && Equals(Value, o.Value) : base.Equals(obj);
        public override int GetHashCode() => Value?.GetHashCode() ?? base.GetHashCode();

        public static implicit operator Object(string value) => value == null ? null : new Object(value);
        public static implicit operator Object(int value) => new Object(value);
        public static explicit operator int(Object value) => Convert.ToInt32(value.Value);
        public static explicit operator string(Object value) => value?.ToString();
    }

    public sealed class Boolean : Object
    {
        public static readonly Boolean True = new Boolean(true);
        public static readonly Boolean False = new Boolean(false);
        public Boolean(bool value) : base(value) { }
        public bool BooleanValue() => (bool)Value;
    }

    public sealed class Integer : Object
    {
        public Integer(int value) : base(value) { }
        public int IntValue() => (int)Value;
    }

    public class Exception : System.Exception
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public void PrintStackTrace() { Console.Error.WriteLine(this); }
    }

    /// <summary>A Java thread runs its Run on a .NET thread; Interrupt only sets the flag.</summary>
    public class Thread : Object
    {
        System.Threading.Thread thread;
        public Thread() { }
        public bool IsInterrupted { get; private set; }
        public virtual void Run() { }
        public void Start()
        {
            thread = new System.Threading.Thread(Run) { IsBackground = true };
            thread.Start();
        }
        public void Interrupt() { IsInterrupted = true; }
    }
}

namespace Java.Lang.Ref
{
    public class SoftReference : Java.Lang.Object
    {
        readonly WeakReference<Java.Lang.Object> reference;
        public SoftReference(Java.Lang.Object referent) { reference = new WeakReference<Java.Lang.Object>(referent); }
        /// <summary>
        /// The referent is held through a weak reference, so it can be lost at any collection,
        /// while a Java soft reference is kept until memory runs short.
        /// </summary>
        public Java.Lang.Object Get() => reference.TryGetTarget(out var target) ? target : null;
    }
}

namespace Java.Util
{
    public class HashMap : Java.Lang.Object
    {
        /// <summary>
        /// A null key throws ArgumentNullException here, as Dictionary does, whereas Java's HashMap
        /// accepts one null key.
        /// </summary>
        readonly Dictionary<Java.Lang.Object, Java.Lang.Object> map = new Dictionary<Java.Lang.Object, Java.Lang.Object>();
        public bool ContainsKey(Java.Lang.Object key) { lock (map) return map.ContainsKey(key); }
        public Java.Lang.Object Get(Java.Lang.Object key) { lock (map) return map.TryGetValue(key, out var v) ? v : null; }
        public Java.Lang.Object Put(Java.Lang.Object key, Java.Lang.Object value) { lock (map) { map.TryGetValue(key, out var old); map[key] = value; return old; } }
        public Java.Lang.Object Remove(Java.Lang.Object key) { lock (map) { map.Remove(key, out var old); return old; } }
    }

    public interface IEnumeration : Android.Runtime.IJavaObject
    {
        bool HasMoreElements { get; }
        Java.Lang.Object NextElement();
    }

    internal sealed class Enumeration : Java.Lang.Object, IEnumeration
    {
        readonly IEnumerator<Java.Lang.Object> items;
        bool hasMore;
        internal Enumeration(IEnumerable<Java.Lang.Object> items)
        {
            this.items = items.GetEnumerator();
            hasMore = this.items.MoveNext();
        }
        public bool HasMoreElements => hasMore;
        public Java.Lang.Object NextElement()
        {
            // Java throws NoSuchElementException at the end, while this stub throws
            // InvalidOperationException with that name as its message.
            if (!hasMore) throw new InvalidOperationException("NoSuchElementException");
            var item = items.Current;
            hasMore = items.MoveNext();
            return item;
        }
    }

    public class Locale : Java.Lang.Object
    {
        /// <summary>The device's locale; the host sets it.</summary>
        public static Locale Default { get; set; } = new Locale("en");
        public Locale(string language) { Language = language; }
        public string Language { get; }
    }
}

namespace Java.Util.Regex
{
    public sealed class Pattern : Java.Lang.Object
    {
        readonly string pattern;
        Pattern(string pattern) { this.pattern = pattern; }
        public static Pattern Compile(string regex) => new Pattern(regex);
        public Matcher Matcher(string input) => new Matcher(pattern, input);
    }

    public sealed class Matcher : Java.Lang.Object
    {
        readonly System.Text.RegularExpressions.Match match;
        internal Matcher(string pattern, string input) { match = System.Text.RegularExpressions.Regex.Match(input, "^(?:" + pattern + ")$"); }
        public bool Matches() => match.Success;
        /// <summary>
        /// Java gives null for a group that took no part in the match, and it throws after a failed
        /// match or for an out-of-range group number. Here all three cases give an empty string.
        /// </summary>
        public string Group(int group) => match.Groups[group].Value;
    }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Exception
    {
        public IOException(string message) : base(message) { }
    }

    public class UnsupportedEncodingException : IOException
    {
        public UnsupportedEncodingException(string message) : base(message) { }
    }

    public class File : Java.Lang.Object
    {
        public static readonly string Separator = "/";
        readonly string path;
        public File(string path) { this.path = path; }
        public bool Exists() => System.IO.File.Exists(path) || Directory.Exists(path);
        /// <summary>Makes the last folder of the path only, as Java does.</summary>
        public bool Mkdir()
        {
            var parent = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path).TrimEnd('/'));
            if (Exists() || !Directory.Exists(parent)) return false;
            Directory.CreateDirectory(path);
            return true;
        }
        public string AbsolutePath => System.IO.Path.GetFullPath(path);
        /// <summary>The absolute path with symbolic links followed, as Java gives it.</summary>
        public string CanonicalPath
        {
            get
            {
                string canonical = "/";
                var parts = new Queue<string>(System.IO.Path.GetFullPath(path).Split('/', StringSplitOptions.RemoveEmptyEntries));
                for (int links = 0; parts.Count > 0;)
                {
                    string next = System.IO.Path.Combine(canonical, parts.Dequeue());
                    string target = new FileInfo(next).LinkTarget;
                    if (target == null || ++links > 40)
                    {
                        canonical = next;
                        continue;
                    }
                    var rest = System.IO.Path.GetFullPath(target, canonical).Split('/', StringSplitOptions.RemoveEmptyEntries).Concat(parts).ToList();
                    parts = new Queue<string>(rest);
                    canonical = "/";
                }
                return canonical;
            }
        }
    }

    /// <summary>The descriptor of an open file: the decoders read it from its start.</summary>
    public sealed class FileDescriptor : Java.Lang.Object
    {
        internal readonly Stream Stream;
        internal FileDescriptor(Stream stream) { Stream = stream; }
    }

    public class FileInputStream : Java.Lang.Object
    {
        readonly FileStream stream;
        public FileInputStream(string path)
        {
            try { stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite); }
            catch (System.IO.IOException e) { throw new FileNotFoundException(e.Message); }
            FD = new FileDescriptor(stream);
        }
        public FileDescriptor FD { get; }
        public void Close() { stream.Dispose(); }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }

    public class InputStreamReader : Java.Lang.Object
    {
        internal readonly StreamReader Reader;
        public InputStreamReader(Stream stream) { Reader = new StreamReader(stream, Encoding.UTF8); }
    }

    public class BufferedReader : Java.Lang.Object
    {
        readonly StreamReader reader;
        public BufferedReader(InputStreamReader reader) { this.reader = reader.Reader; }
        public string ReadLine() => reader.ReadLine();
        public void Close() { reader.Dispose(); }
    }

    public class PrintWriter : Java.Lang.Object
    {
        readonly StreamWriter writer;
        /// <summary>
        /// AutoFlush flushes after every Print, while Java's PrintWriter flushes automatically only
        /// on println, printf and format.
        /// </summary>
        public PrintWriter(Stream stream, bool autoFlush) { writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = autoFlush }; }
        public void Print(string text) { writer.Write(text); }
        public void Flush() { writer.Flush(); }
    }

    public class FileWriter : Java.Lang.Object
    {
        internal readonly StreamWriter Writer;
        public FileWriter(string path) { Writer = new StreamWriter(path, false, new UTF8Encoding(false)); }
    }

    public class BufferedWriter : Java.Lang.Object
    {
        readonly StreamWriter writer;
        public BufferedWriter(FileWriter writer) { this.writer = writer.Writer; }
        public void Write(string text) { writer.Write(text); }
        public void Flush() { writer.Flush(); }
        public void Close() { writer.Dispose(); }
    }

    public class BufferedInputStream : Java.Lang.Object
    {
        readonly Stream stream;
        public BufferedInputStream(Stream stream) { this.stream = stream; }
        public int Read(byte[] buffer)
        {
            int n = stream.Read(buffer, 0, buffer.Length);
            // An empty buffer also reads 0 bytes and so gives -1 here, where Java returns 0.
            return n == 0 ? -1 : n;
        }
        public void Close() { stream.Dispose(); }
    }

    public class BufferedOutputStream : Java.Lang.Object
    {
        readonly BufferedStream stream;
        public BufferedOutputStream(Stream stream) { this.stream = new BufferedStream(stream); }
        public void Write(byte[] buffer) { stream.Write(buffer, 0, buffer.Length); }
        public void Flush() { stream.Flush(); }
    }

    public class ByteArrayOutputStream : Java.Lang.Object
    {
        readonly MemoryStream stream = new MemoryStream();
        public void Write(byte[] buffer, int offset, int count) { stream.Write(buffer, offset, count); }
        public void Flush() { }
        public int Size() => (int)stream.Length;
        public byte[] ToByteArray() => stream.ToArray();
    }
}

namespace Java.Net
{
    /// <summary>Listens on 127.0.0.1 only.</summary>
    public class ServerSocket : Java.Lang.Object
    {
        readonly TcpListener listener;
        public ServerSocket(int port)
        {
            // Java's ServerSocket(int) binds every local address, not only loopback.
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
        }
        public Socket Accept() => new Socket(listener.AcceptTcpClient());
        public void Close() { listener.Stop(); }
    }

    public class Socket : Java.Lang.Object
    {
        readonly TcpClient client;
        internal Socket(TcpClient client) { this.client = client; }
        public Stream InputStream => client.GetStream();
        public Stream OutputStream => client.GetStream();
        public void Close() { client.Close(); }
    }

    public static class URLDecoder
    {
        public static string Decode(string s, string enc)
        {
            Encoding encoding;
            try { encoding = Encoding.GetEncoding(enc); }
            catch (ArgumentException) { throw new Java.IO.UnsupportedEncodingException(enc); }
            return System.Web.HttpUtility.UrlDecode(s, encoding);
        }
    }

    public class InetAddress : Java.Lang.Object
    {
        internal readonly IPAddress Address;
        internal InetAddress(IPAddress address) { Address = address; }
        public string HostAddress => Address.ToString();
        public bool IsLoopbackAddress => IPAddress.IsLoopback(Address);
        internal static InetAddress Of(IPAddress address) =>
            address.AddressFamily == AddressFamily.InterNetwork ? new Inet4Address(address) : new Inet6Address(address);
    }

    public sealed class InterfaceAddress : Java.Lang.Object
    {
        internal InterfaceAddress(InetAddress address, InetAddress broadcast)
        {
            Address = address;
            Broadcast = broadcast;
        }
        public InetAddress Address { get; }
        /// <summary>Null for an IPv6 address.</summary>
        public InetAddress Broadcast { get; }
    }

    /// <summary>The machine's own network interfaces.</summary>
    public sealed class NetworkInterface : Java.Lang.Object
    {
        readonly System.Net.NetworkInformation.NetworkInterface nic;
        NetworkInterface(System.Net.NetworkInformation.NetworkInterface nic) { this.nic = nic; }

        public static Java.Util.IEnumeration NetworkInterfaces =>
            new Java.Util.Enumeration(System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces().Select(n => (Java.Lang.Object)new NetworkInterface(n)));

        public string Name => nic.Name;

        public Java.Util.IEnumeration InetAddresses =>
            new Java.Util.Enumeration(nic.GetIPProperties().UnicastAddresses.Select(a => (Java.Lang.Object)InetAddress.Of(a.Address)));

        public IList<InterfaceAddress> InterfaceAddresses => nic.GetIPProperties().UnicastAddresses.Select(a =>
        {
            InetAddress broadcast = null;
            if (a.Address.AddressFamily == AddressFamily.InterNetwork && a.IPv4Mask != null)
            {
                byte[] address = a.Address.GetAddressBytes(), mask = a.IPv4Mask.GetAddressBytes();
                for (int i = 0; i < 4; i++) address[i] |= (byte)~mask[i];
                broadcast = InetAddress.Of(new IPAddress(address));
            }
            return new InterfaceAddress(InetAddress.Of(a.Address), broadcast);
        }).ToList();
    }

    public class Inet4Address : InetAddress
    {
        internal Inet4Address(IPAddress address) : base(address) { }
    }

    public class Inet6Address : InetAddress
    {
        internal Inet6Address(IPAddress address) : base(address) { }
    }
}
