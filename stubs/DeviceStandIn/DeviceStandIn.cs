/*
 * DeviceStandIn: a plain stand-in for one Node or Gateway field device on one serial port.
 * It is not the device's firmware; it answers the commands NodeGatewayUtil sends, framed as the
 * program writes and reads them, so the program can be run and tested with no hardware.
 *
 * Usage: mono DeviceStandIn.exe <port path> <model> <serial number> [lowest UI version] [solar raw]
 *   e.g. mono DeviceStandIn.exe /dev/ttyUSB0 Node 1001
 *
 * It opens a pseudo-terminal, links its slave at the port path (Mono lists /dev/ttyUSBn) and
 * keeps only the master, so it sees the program open the port and close it (hang-up). Every
 * command and reply is logged to stdout. The link is removed when it ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;

class DeviceStandIn
{
    [StructLayout(LayoutKind.Sequential)]
    struct PollFd
    {
        public int fd;
        public short events;
        public short revents;
    }

    [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
    [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
    [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
    [DllImport("libc", SetLastError = true)] static extern IntPtr ptsname(int fd);
    [DllImport("libc", SetLastError = true)] static extern int poll([In, Out] PollFd[] fds, uint nfds, int timeout);
    [DllImport("libc", SetLastError = true)] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
    [DllImport("libc", SetLastError = true)] static extern IntPtr write(int fd, byte[] buf, IntPtr count);
    [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
    [DllImport("libc", SetLastError = true)] static extern int close(int fd);
    [DllImport("libc", SetLastError = true)] static extern int symlink(string target, string link);
    [DllImport("libc", SetLastError = true)] static extern int unlink(string path);

    const int O_RDWR = 2, O_NOCTTY = 0x100;
    const short POLLIN = 1, POLLHUP = 0x10;

    const byte SOH = 0x01, ACK = 0x06, LF = 0x0A, CR = 0x0D, NAK = 0x15, CAN = 0x18, ESC = 0x1B;
    const byte UNRECOG = 0x01; // NAK status, as BLD_Resps.UNRECOG in the program
    const byte VERSION = (byte)'B'; // this device's UI version

    enum Mode { Normal, WfiData, Echo, Sdi, Asleep }

    static int master;
    static volatile bool running = true;

    string model;
    uint sernum;
    byte lowestUI;
    byte verHW = (byte)'1';
    byte optsRadio;
    ushort mfgDate = 0x2681;

    // Fixture readings: box temperature in hundredths of a degree C, battery in mV, the solar
    // current of the fixture's 10 mA source (raw) and the LoRa RSSI with no antenna.
    const short TEMPERATURE = 2350, BATTERY_MV = 3700, SOLAR_RAW = 300, LORA_RSSI = -30;
    short solarRaw = SOLAR_RAW; // another reading is a fixture fault, given as the fifth argument

    double clockBase = (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
    DateTime clockSetAt = DateTime.UtcNow;
    uint alarm;
    bool led;
    bool sdiHigh; // the SDI-12 fixture's input: 12 V when set, else 7.5 V
    readonly Dictionary<uint, byte> flash = new Dictionary<uint, byte>(); // erased bytes read 0xFF

    Mode mode = Mode.Normal;
    readonly List<byte> rx = new List<byte>();
    bool portOpen;
    DateTime sohDue = DateTime.MaxValue;

    static void Main(string[] args)
    {
        if (args.Length < 3)
        {
            Console.Error.WriteLine("usage: DeviceStandIn.exe <port path> <model> <serial> [lowest UI version] [solar raw]");
            Environment.Exit(2);
        }
        DeviceStandIn dev = new DeviceStandIn();
        string link = args[0];
        dev.model = args[1].Length > 10 ? args[1].Substring(0, 10) : args[1];
        dev.sernum = uint.Parse(args[2]);
        dev.lowestUI = (byte)(args.Length > 3 ? args[3][0] : 'A');
        if (args.Length > 4) dev.solarRaw = short.Parse(args[4]);
        dev.optsRadio = (byte)(dev.model.Contains("Gateway") ? 'E' : 'D');

        master = posix_openpt(O_RDWR | O_NOCTTY);
        if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
        {
            Console.Error.WriteLine("cannot open a pseudo-terminal");
            Environment.Exit(1);
        }
        string slave = Marshal.PtrToStringAnsi(ptsname(master));
        // Opening and closing the slave once puts the master in its hang-up state, so the first
        // open by the program is seen like any later one.
        close(open(slave, O_RDWR | O_NOCTTY));
        unlink(link);
        if (symlink(slave, link) != 0)
        {
            Console.Error.WriteLine("cannot link " + link + " to " + slave);
            Environment.Exit(1);
        }
        // SIGTERM or SIGINT ends the loop, so the link is removed.
        UnixSignal[] stop = { new UnixSignal(Signum.SIGTERM), new UnixSignal(Signum.SIGINT) };
        new Thread(() => { UnixSignal.WaitAny(stop); running = false; }) { IsBackground = true }.Start();
        Console.WriteLine(dev.model + " " + dev.sernum + " on " + link + " (" + slave + ")");
        dev.Run();
        unlink(link);
        Console.WriteLine("ended");
    }

    void Run()
    {
        PollFd[] fds = new PollFd[1];
        byte[] buf = new byte[4096];
        while (running)
        {
            fds[0].fd = master;
            fds[0].events = POLLIN;
            fds[0].revents = 0;
            poll(fds, 1, 20);
            if ((fds[0].revents & POLLHUP) != 0)
            {
                if (portOpen)
                {
                    Console.WriteLine("port closed");
                    portOpen = false;
                    rx.Clear();
                    mode = Mode.Normal;
                    sohDue = DateTime.MaxValue;
                }
                Thread.Sleep(20);
                continue;
            }
            if (!portOpen)
            {
                Console.WriteLine("port opened");
                portOpen = true;
                // The firmware sends SOH after the DTR reset that an open gives.
                sohDue = DateTime.Now.AddMilliseconds(500);
            }
            if ((fds[0].revents & POLLIN) != 0)
            {
                int n = (int)read(master, buf, (IntPtr)buf.Length);
                if (n > 0)
                {
                    rx.AddRange(buf.Take(n));
                    Console.WriteLine("<< " + Hex(buf, n));
                }
            }
            if (DateTime.Now >= sohDue)
            {
                sohDue = DateTime.MaxValue;
                Send(SOH);
            }
            Process();
            if (mode == Mode.Asleep && Clock() >= alarm)
            {
                Console.WriteLine("alarm: awake");
                mode = Mode.Normal;
                Send(ACK, CR);
            }
        }
    }

    /// <summary>The device's real-time clock, in Unix seconds.</summary>
    double Clock()
    {
        return clockBase + (DateTime.UtcNow - clockSetAt).TotalSeconds;
    }

    uint UInt32At(int i)
    {
        return (uint)(rx[i] | rx[i + 1] << 8 | rx[i + 2] << 16 | rx[i + 3] << 24);
    }

    /// <summary>Length of the bytes at the end of rx that may begin ESC CAN CR.</summary>
    int PartialStop()
    {
        int n = rx.Count;
        if (n >= 2 && rx[n - 2] == ESC && rx[n - 1] == CAN) return 2;
        return rx[n - 1] == ESC ? 1 : 0;
    }

    static string Hex(IList<byte> data, int count)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < count; i++) sb.Append(data[i].ToString("X2")).Append(' ');
        return sb.ToString().TrimEnd();
    }

    static void Send(params byte[] data)
    {
        write(master, data, (IntPtr)data.Length);
        Console.WriteLine(">> " + Hex(data, data.Length));
    }

    /// <summary>Sends a reply 60 ms after its command, as the device answers.</summary>
    static void Reply(params byte[] data)
    {
        Thread.Sleep(60);
        Send(data);
    }

    static byte[] Join(params object[] parts)
    {
        List<byte> all = new List<byte>();
        foreach (object p in parts)
        {
            if (p is byte b) all.Add(b);
            else all.AddRange((IEnumerable<byte>)p);
        }
        return all.ToArray();
    }

    void Process()
    {
        int used;
        while (rx.Count > 0 && (used = Handle()) > 0)
        {
            rx.RemoveRange(0, used);
        }
    }

    const byte STK_OK = 0x10, STK_INSYNC = 0x14, CRC_EOP = 0x20;

    readonly byte[] program = Enumerable.Repeat((byte)0xFF, 128 * 1024).ToArray(); // ATmega1284P flash
    int loadAddress; // word address
    int extendedAddress;

    /// <summary>
    /// The bootloader's side of avrdude's arduino programmer (STK500 version 1), as an
    /// optiboot-style bootloader answers after the DTR reset. Returns the bytes taken, -1 when
    /// more are needed, or 0 when rx does not start with such a command.
    /// </summary>
    int Stk500()
    {
        int length;
        switch (rx[0])
        {
            case 0x30: case 0x50: case 0x51: case 0x75: length = 2; break;
            case 0x41: length = 3; break;
            case 0x42: length = 22; break;
            case 0x45: if (rx.Count < 2) return -1; length = rx[1] + 2; break;
            case 0x55: length = 4; break;
            case 0x56: length = 6; break;
            case 0x64: if (rx.Count < 3) return -1; length = 5 + (rx[1] << 8 | rx[2]); break;
            case 0x74: length = 5; break;
            default: return 0;
        }
        if (rx.Count < length) return -1;
        if (rx[length - 1] != CRC_EOP) return 0;

        int address = ((extendedAddress << 16) | loadAddress) * 2;
        List<byte> answer = new List<byte> { STK_INSYNC };
        switch (rx[0])
        {
            case 0x30: // GET_SYNC: the host is programming, so the firmware's SOH is not sent
                sohDue = DateTime.MaxValue;
                break;
            case 0x41: // GET_PARAMETER: hardware version 2, software version 4.4
                answer.Add((byte)(rx[1] == 0x80 ? 2 : rx[1] == 0x81 || rx[1] == 0x82 ? 4 : 3));
                break;
            case 0x55: // LOAD_ADDRESS, a word address, little-endian
                loadAddress = rx[1] | rx[2] << 8;
                break;
            case 0x56: // UNIVERSAL: only the extended address byte is kept
                if (rx[1] == 0x4D) extendedAddress = rx[3];
                answer.Add(0x00);
                break;
            case 0x64: // PROG_PAGE
                int n = rx[1] << 8 | rx[2];
                if (rx[3] == 'F')
                {
                    for (int i = 0; i < n && address + i < program.Length; i++) program[address + i] = rx[4 + i];
                    Console.WriteLine("page written at 0x" + address.ToString("X5") + ": " + Hex(rx.Skip(4).ToList(), n));
                }
                break;
            case 0x74: // READ_PAGE
                for (int i = 0; i < (rx[1] << 8 | rx[2]); i++)
                {
                    answer.Add(rx[3] == 'F' && address + i < program.Length ? program[address + i] : (byte)0xFF);
                }
                break;
            case 0x75: // READ_SIGN: ATmega1284P
                answer.AddRange(new byte[] { 0x1E, 0x97, 0x05 });
                break;
        }
        answer.Add(STK_OK);
        Send(answer.ToArray());
        return length;
    }

    /// <summary>Handles a command with binary arguments; false when its frame is wrong.</summary>
    bool Framed(string cmd, int length)
    {
        if (rx[length - 1] != CR) return false;
        if (cmd.StartsWith("EF"))
        {
            uint sector = UInt32At(3) & 0xFFFFF000;
            for (uint a = sector; a < sector + 0x1000; a++) flash.Remove(a);
            Console.WriteLine("flash sector erased at 0x" + sector.ToString("X"));
            Reply(ACK, CR);
            return true;
        }
        if (cmd == "STS")
        {
            led = rx[4] != 0;
            Console.WriteLine("LED " + (led ? "on" : "off"));
            Reply(ACK, CR);
        }
        else if (cmd == "WDT")
        {
            clockBase = UInt32At(4);
            clockSetAt = DateTime.UtcNow;
            Reply(ACK, CR);
        }
        else if (cmd == "ALR")
        {
            if (rx[4] != 'M') return false;
            alarm = UInt32At(5);
            Reply(ACK, CR);
        }
        else if (cmd.StartsWith("WF"))
        {
            uint address = UInt32At(3);
            for (int i = 0; i < length - 10; i++) flash[address + (uint)i] = rx[9 + i];
            Reply(ACK, CR);
        }
        else
        {
            uint address = UInt32At(3);
            byte[] data = new byte[rx[7] | rx[8] << 8];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = flash.TryGetValue(address + (uint)i, out byte b) ? b : (byte)0xFF;
            }
            Reply(Join(ACK, data, CR));
        }
        return true;
    }

    /// <summary>
    /// Handles the command at the start of rx and returns how many bytes it took, or 0 when
    /// more bytes are needed.
    /// </summary>
    int Handle()
    {
        bool stop = rx.Count >= 3 && rx[0] == ESC && rx[1] == CAN && rx[2] == CR;
        switch (mode)
        {
            case Mode.WfiData:
                if (rx.Count < 8) return 0;
                verHW = rx[0];
                optsRadio = rx[1];
                sernum = (uint)(rx[2] | rx[3] << 8 | rx[4] << 16 | rx[5] << 24);
                mfgDate = (ushort)(rx[6] | rx[7] << 8);
                mode = Mode.Normal;
                Console.WriteLine("factory record written: serial " + sernum);
                Reply(ACK, CR);
                return 8;
            case Mode.Echo:
                // Every byte comes back until ESC CAN CR.
                int upTo = 0;
                while (upTo <= rx.Count - 3 && !(rx[upTo] == ESC && rx[upTo + 1] == CAN && rx[upTo + 2] == CR)) upTo++;
                if (upTo > rx.Count - 3) upTo = rx.Count - PartialStop();
                if (upTo > 0)
                {
                    Send(rx.Take(upTo).ToArray());
                    return upTo;
                }
                if (!stop) return 0;
                break;
            case Mode.Asleep:
                if (rx[0] == ESC && rx.Count < 3) return 0;
                if (!stop) return 1; // asleep: anything else is lost
                break;
            case Mode.Sdi:
                if (stop) break;
                int lineEnd = rx.IndexOf(CR);
                if (lineEnd < 0) return 0;
                string line = Encoding.ASCII.GetString(rx.ToArray(), 0, lineEnd);
                if (line == "@S")
                {
                    sdiHigh = !sdiHigh;
                    Console.WriteLine("SDI-12 fixture input " + (sdiHigh ? "12 V" : "7.5 V"));
                }
                else if (line == "?R0!")
                {
                    // The half-duplex SDI-12 line carries the command back before the sensor's
                    // answer: address, then its reading.
                    Reply(Join(Encoding.ASCII.GetBytes("?R0!0+" + (sdiHigh ? "12.02" : "7.49")), CR, LF));
                }
                return lineEnd + 1;
        }
        if (stop)
        {
            mode = Mode.Normal;
            Reply(ACK, CR);
            return 3;
        }

        if (rx[0] == ESC)
        {
            if (rx.Count < 3) return 0;
            if (rx[1] == 'U' && rx[2] == 'I')
            {
                if (rx.Count < 5) return 0;
                if (rx[4] == CR)
                {
                    if (rx[3] < lowestUI) Reply(NAK, lowestUI, CR);
                    else Reply(ACK, VERSION, CR);
                    return 5;
                }
            }
        }
        else if (rx[0] == SOH)
        {
            if (rx.Count < 5) return 0;
            string cmd = Encoding.ASCII.GetString(rx.ToArray(), 1, 3);
            if (rx[4] == CR)
            {
                switch (cmd)
                {
                    case "RFI":
                        byte[] name = new byte[10];
                        Encoding.ASCII.GetBytes(model, 0, model.Length, name, 0);
                        Reply(Join(ACK, name, verHW, optsRadio, (byte)1, (byte)2, (byte)7, (byte)0,
                            (byte)'S', VERSION, BitConverter.GetBytes(sernum), BitConverter.GetBytes(mfgDate), CR));
                        return 5;
                    case "WFI":
                        mode = Mode.WfiData;
                        return 5;
                    case "GBT":
                        Reply(Join(ACK, BitConverter.GetBytes(TEMPERATURE), CR));
                        return 5;
                    case "GBV":
                        Reply(Join(ACK, BitConverter.GetBytes(BATTERY_MV), CR));
                        return 5;
                    case "PVC":
                        Reply(Join(ACK, BitConverter.GetBytes(solarRaw), CR));
                        return 5;
                    case "LRT":
                        Reply(Join(ACK, BitConverter.GetBytes(LORA_RSSI), CR));
                        return 5;
                    case "RDT":
                        Reply(Join(ACK, BitConverter.GetBytes((uint)Clock()), CR));
                        return 5;
                    case "SLP":
                        Reply(ACK, CR);
                        Console.WriteLine("asleep until " + alarm);
                        mode = Mode.Asleep;
                        return 5;
                    case "SDI":
                        Reply(ACK, CR);
                        mode = Mode.Sdi;
                        return 5;
                    case "UEM":
                        Reply(ACK, CR);
                        mode = Mode.Echo;
                        return 5;
                    case "SDC": // SD card check: a gateway has one
                    case "CMT": // cell modem check: a gateway has one
                        if (!model.Contains("Gateway")) break;
                        Reply(ACK, CR);
                        return 5;
                }
            }

            // Commands with binary arguments: the frame length is known from their letters.
            int length = 0;
            if (cmd == "STS") length = 6;
            else if (cmd == "WDT") length = 9;
            else if (cmd == "ALR") length = 10;
            else if (cmd.StartsWith("EF") || cmd.StartsWith("WF") || cmd.StartsWith("RF"))
            {
                if (rx.Count < 9) return 0;
                int n = rx[7] | rx[8] << 8;
                length = cmd[0] == 'W' ? 10 + n : 10;
            }
            if (length > 0)
            {
                if (rx.Count < length) return 0;
                if (Framed(cmd, length)) return length;
            }
        }

        else
        {
            int stk = Stk500();
            if (stk != 0) return stk < 0 ? 0 : stk;
        }

        // Anything else, up to a CR, is not recognised.
        int end = rx.IndexOf(CR);
        if (end < 0) return 0;
        Reply(NAK, UNRECOG, CR);
        return end + 1;
    }
}
