/*
 * Tests the helper library on its own, without a window: registry values written and read back,
 * default values on missing or blank entries, and Crypt's randomized encryption. It also covers
 * Convert's parsing rules and the string, file, HTTP, application info and byte code routines.
 * Registry tests use Bed.FreshKey. The HTTP test runs a one-connection server on a loopback
 * TcpListener in a second thread. The JConvert alias avoids a clash with System.Convert.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Jaldavik.HexEditorTools;
using Jaldavik.Net;
using Microsoft.Win32;
using Xunit;
using JConvert = Jaldavik.Net.Convert;

public class LibraryTests
{
    [Fact]
    public void RegistryRoutinesRoundTripEveryKind()
    {
        RegistryKey key = Bed.FreshKey();
        RegistryRoutines.WriteStringToRegistry(key, "S", "text");
        RegistryRoutines.WriteIntToRegistry(key, "I", -42);
        RegistryRoutines.WriteBoolToRegistry(key, "B", true);
        RegistryRoutines.WriteColorToRegistry(key, "C", Color.FromArgb(1, 2, 3));
        // The non-ASCII letters check that the text survives the UTF-8 step inside the encryption.
        RegistryRoutines.WriteCryptedStringToRegistry(key, "P", "geheim äöü", "key");

        Assert.Equal("text", RegistryRoutines.ReadStringFromRegistry(key, "S", ""));
        Assert.Equal(-42, RegistryRoutines.ReadIntFromRegistry(key, "I", 0));
        Assert.True(RegistryRoutines.ReadBoolFromRegistry(key, "B", false));
        Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), RegistryRoutines.ReadColorFromRegistry(key, "C", Color.Red).ToArgb());
        // The stored value is the Base64 cipher text, not the plain text.
        Assert.NotEqual("geheim äöü", key.GetValue("P"));
        Assert.Equal("geheim äöü", RegistryRoutines.ReadCryptedStringFromRegistry(key, "P", "key"));
    }

    [Fact]
    public void RegistryRoutinesFallBackOnlyForMissingOrBlankValues()
    {
        RegistryKey key = Bed.FreshKey();
        Assert.Equal("d", RegistryRoutines.ReadStringFromRegistry(key, "missing", "d"));
        Assert.Equal(7, RegistryRoutines.ReadIntFromRegistry(key, "missing", 7));
        Assert.True(RegistryRoutines.ReadBoolFromRegistry(key, "missing", true));
        // A missing encrypted value gives an empty string, as this read takes no default argument.
        Assert.Equal("", RegistryRoutines.ReadCryptedStringFromRegistry(key, "missing", "key"));
        // A value that is present but unparseable does not give the default: the int reads as 0,
        // the bool as false and the color as black.
        RegistryRoutines.WriteStringToRegistry(key, "bad", "x");
        Assert.Equal(0, RegistryRoutines.ReadIntFromRegistry(key, "bad", 7));
        Assert.False(RegistryRoutines.ReadBoolFromRegistry(key, "bad", true));
        Assert.Equal(Color.Black.ToArgb(), RegistryRoutines.ReadColorFromRegistry(key, "bad", Color.Red).ToArgb());
    }

    [Fact]
    public void CryptNeedsTheSameKey()
    {
        string crypted = Crypt.CryptString("value", "one");
        // The random IV written in front of the cipher text makes two encryptions of the same
        // value differ.
        Assert.NotEqual(crypted, Crypt.CryptString("value", "one"));
        // A wrong key may make decryption throw or yield other text; ThrowsAny around the Equal
        // passes in either case.
        Assert.ThrowsAny<Exception>(() => Assert.Equal("value", Crypt.DecryptString(crypted, "two")));
    }

    [Fact]
    public void ConvertParsesAndFormats()
    {
        Assert.Equal(12, JConvert.StringToInt("12"));
        // A number beyond the int range gives 0 from StringToInt, while ObjectToInt64 keeps it.
        Assert.Equal(0, JConvert.StringToInt("99999999999"));
        Assert.Equal(99999999999L, JConvert.ObjectToInt64("99999999999"));
        // "TRUE" counts in any letter case, and "-1" is also true; "0" and "yes" are false.
        Assert.True(JConvert.StringToBool("TRUE"));
        Assert.True(JConvert.StringToBool("-1"));
        Assert.False(JConvert.StringToBool("0"));
        Assert.False(JConvert.StringToBool("yes"));
        Assert.True(JConvert.StringToBool(JConvert.BoolToString(true)));
        // The color is written as red, green and blue in decimal, without alpha.
        Assert.Equal("255,0,0", JConvert.ColorToString(Color.Red));
        // A part that does not parse becomes 0, while fewer than three parts give black.
        Assert.Equal(Color.FromArgb(0, 1, 2).ToArgb(), JConvert.StringToColor("x, 1, 2").ToArgb());
        Assert.Equal(Color.Black.ToArgb(), JConvert.StringToColor("1,2").ToArgb());
        // A byte above 0x7F comes out as '?'.
        Assert.Equal("A?", JConvert.ByteArrayToString(new byte[] { 0x41, 0xE9 }));
        Assert.Equal(new byte[] { 0x41, 0x42 }, JConvert.StringToByteArray("AB"));
    }

    [Fact]
    public void StringRoutinesReverseAndSplitNames()
    {
        Assert.Equal("cba", StringRoutines.StrRev("abc"));
        // Only a trailing bin/Debug is removed; other paths are left as given.
        Assert.Equal("/opt/app", StringRoutines.StripDebugDirectories("/opt/app/bin/Debug"));
        Assert.Equal("/opt/app/net48", StringRoutines.StripDebugDirectories("/opt/app/net48"));
        // Only the last extension is removed, and GetExtension returns it without the dot, or ""
        // when there is none.
        Assert.Equal("a.tar", StringRoutines.StripExtension("a.tar.gz"));
        Assert.Equal("a", StringRoutines.StripExtension("a"));
        Assert.Equal("gz", StringRoutines.GetExtension("a.tar.gz"));
        Assert.Equal("", StringRoutines.GetExtension("a"));
    }

    [Fact]
    public void FileRoutinesRoundTripAndErrorModes()
    {
        // GetTempFileName creates an empty file, which ByteArrayToFile overwrites.
        string file = Path.GetTempFileName();
        Assert.True(FileRoutines.ByteArrayToFile(new byte[] { 1, 2, 3 }, file, FileRoutines.ErrorMode.exception));
        Assert.Equal(new byte[] { 1, 2, 3 }, FileRoutines.FileToByteArray(file, FileRoutines.ErrorMode.exception));

        // The folder does not exist, so reading and writing both fail: silent mode gives an empty
        // array or false, and exception mode lets an IOException through.
        string missing = Path.Combine(Path.GetTempPath(), "no-such-dir", "file");
        Assert.Empty(FileRoutines.FileToByteArray(missing, FileRoutines.ErrorMode.silent));
        Assert.False(FileRoutines.ByteArrayToFile(new byte[1], missing, FileRoutines.ErrorMode.silent));
        Assert.ThrowsAny<IOException>(() => FileRoutines.FileToByteArray(missing, FileRoutines.ErrorMode.exception));
        Assert.ThrowsAny<IOException>(() => FileRoutines.ByteArrayToFile(new byte[1], missing, FileRoutines.ErrorMode.exception));
    }

    [Fact]
    public void HttpSavesTheReplyOfAGet()
    {
        // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        string request = null;
        // Accepts one connection, reads one chunk as the whole request, sends a fixed reply with
        // Connection: close, then closes.
        Thread server = new Thread(() =>
        {
            using (TcpClient client = listener.AcceptTcpClient())
            {
                NetworkStream stream = client.GetStream();
                byte[] buffer = new byte[4096];
                request = Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length));
                byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nConnection: close\r\n\r\nhello");
                stream.Write(reply, 0, reply.Length);
            }
        });
        server.Start();
        string file = Path.GetTempFileName();
        // The whole raw reply, status line and headers included, ends up in the file.
        Http.SocketSendReceive("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, "/page", file);
        // Join makes sure request has been set before it is checked.
        server.Join();
        listener.Stop();

        Assert.StartsWith("GET /page HTTP/1.1\r\nHost: 127.0.0.1\r\n", request);
        Assert.Equal("HTTP/1.1 200 OK\r\nConnection: close\r\n\r\nhello", File.ReadAllText(file));

        // An address that refuses is passed over; with none left the file stays empty.
        Http.SocketSendReceive("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, "/page", file);
        // The listener is stopped, so the connection is refused; the test expects the file to be
        // emptied of the earlier reply.
        Assert.Equal(0, new FileInfo(file).Length);
    }

    [Fact]
    public void AppInfoGivesVersionAndPath()
    {
        // The argument is the number of version parts returned; the test expects three, 1.0.0.
        Assert.Equal("1.0.0", AppInfo.GetApplicationVersion(3));
        string path = AppInfo.GetApplicationPath();
        Assert.True(Directory.Exists(path));
        // The path is already free of debug folders, so stripping leaves it unchanged.
        Assert.Equal(path, StringRoutines.StripDebugDirectories(path));
    }

    [Fact]
    public void ByteCodecConvertsTheFourCodes()
    {
        // ISO-8859-15 gives the euro sign one byte, UTF8 gives it three, and UTF16 writes two
        // bytes with the low byte first.
        Assert.Equal(new byte[] { 0xA4 }, ByteCodec.StringToByteArray("€", "ISO-8859-15"));
        Assert.Equal(new byte[] { 0xE2, 0x82, 0xAC }, ByteCodec.StringToByteArray("€", "UTF8"));
        Assert.Equal(new byte[] { 0x41, 0 }, ByteCodec.StringToByteArray("A", "UTF16"));
        // Characters that are not hex digits are skipped and letter case is ignored: 3,f,a,b,C
        // pair as 3F and AB, and the lone C is dropped.
        Assert.Equal(new byte[] { 0x3F, 0xAB }, ByteCodec.StringToByteArray("3f a-bC", "HEX-BYTES"));
        // A code name the codec does not handle gives an empty array.
        Assert.Empty(ByteCodec.StringToByteArray("A", "ASCII"));
        Assert.Equal("€", ByteCodec.ByteArrayToString(new byte[] { 0xA4 }, "ISO-8859-15"));
        // Hex output uses two upper-case digits per byte, separated by spaces.
        Assert.Equal("0A FF", ByteCodec.ByteArrayToString(new byte[] { 0x0A, 0xFF }, "HEX-BYTES"));
        Assert.Equal(255, ByteCodec.HexStringToInt("FF"));
        // An invalid digit makes the whole result -1.
        Assert.Equal(-1, ByteCodec.HexStringToInt("G"));
        Assert.Equal(11, ByteCodec.HexDigitToInt('b'));
        Assert.Equal(-1, ByteCodec.HexDigitToInt('g'));
    }
}

public class EditorRulesTests
{
    [Fact]
    public void ViewOptionsMapRowsAroundBlockSeparators()
    {
        // Without a key the defaults apply: 16 bytes per row and 8 rows per block, plus one
        // separator row after each block.
        ViewOptions options = new ViewOptions(null);
        // Document rows 0 to 7 hold data and row 8 is the first separator.
        Assert.True(options.IsRowBlockSeparator(8));
        Assert.False(options.IsRowBlockSeparator(9));
        // Row 10 is the tenth data row, after 0 to 7, the separator and row 9: 9 × 16 = 144.
        Assert.Equal(144, options.DocRowToFilePos(10));
        Assert.Equal(10, options.FilePosToDocRow(144));
        // Row 17 is the second separator, after data rows 9 to 16, so it maps to no position and
        // gives 0.
        Assert.Equal(0, options.DocRowToFilePos(17));
        options.ToggleRadix();
        Assert.Equal(10, options.positionRadix);

        // Rows per block 0, as stored, shows no separators.
        RegistryKey key = Bed.FreshKey();
        // A stored 0 rows per block is read by the editor's own ViewOptions: row 10 is then plain
        // 10 × 16 = 160.
        RegistryRoutines.WriteIntToRegistry(key.CreateSubKey("ViewOptions"), "RowsPerBlock", 0);
        HexEditorControl editor = new HexEditorControl(null, key, "test");
        Assert.Equal(160, editor.viewOptions.DocRowToFilePos(10));
        Assert.Equal(10, editor.viewOptions.FilePosToDocRow(160));
    }

    [Fact]
    public void CaretAndSelectionKeepTheirBounds()
    {
        HexEditorControl editor = new HexEditorControl(null, Bed.FreshKey(), "test");
        // Moving left at position 0 stays at 0.
        editor.caret.MoveLeft();
        Assert.Equal(0UL, editor.caret.filePos);
        editor.caret.SetPosition(40);
        // PageUp moves back from 40 to 8.
        editor.caret.PageUp();
        Assert.Equal(8UL, editor.caret.filePos);
        // Moving left from the first nibble of byte 8 lands on nibble 1 of byte 7.
        editor.caret.MoveLeft();
        Assert.Equal(7UL, editor.caret.filePos);
        Assert.Equal(1, editor.caret.nibble);

        // The ends are ordered, from 5 to 20, and both are inclusive: 20 is selected and 21 is
        // not.
        editor.selection.Set(Selection.State.Active, 20, 5);
        Assert.Equal(5UL, editor.selection.from);
        Assert.True(editor.selection.isPositionSelected(20));
        Assert.False(editor.selection.isPositionSelected(21));
    }
}
