/*
 * Drives a device over a serial link. Each command method writes a frame to the PortHandle's
 * SerialPort: SOH, an ASCII code, optional little-endian argument bytes, then CR. It then arms the
 * handle's DataTrapper and sleeps in 20 ms steps while IsSet() is true. The captured reply is read
 * one char per byte; ACK first means success, and any data follows it low byte first. Each call
 * blocks its thread and re-arms the same trap object. FactoryInfo is the record read by
 * ReadFactoryInfo, built by GetFactoryInfoFromForm and partly sent by WriteFactoryInfo; its packed
 * 16-bit date becomes DD-Mon-YYYY text via MfgDateToStr.
 */
namespace NodeGatewayUtil
{
    using System;
    using System.IO.Ports;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Keeps no fields of its own. All per-device state, including the DataTrapper that each
    /// command arms in turn, comes from the PortHandle passed to each method.
    /// </summary>
    public class UICommands
    {
        /// <summary>
        /// Framing bytes of the device protocol.
        /// </summary>
        public enum PktControl : byte
        {
            /// <summary>
            /// SOH opens every command frame except the one sent by InterruptDevice, and CR closes
            /// every frame; replies are judged by whether they start with ACK or NAK.
            /// </summary>
            SOH = 0x01,
            ACK = 0x06,
            CR = 0x0D,
            NAK = 0x15,
            /// <summary>
            /// Used only by InterruptDevice, where it follows an ASCII ESC byte instead of an SOH.
            /// </summary>
            CAN = 0x18
        }

        /// <summary>
        /// Status byte that follows a NAK from the device.
        /// </summary>
        public enum BLD_Resps : byte
        {
            /// <summary>
            /// Compared against the byte after a NAK; any other status value prints only the
            /// failure prefix, with no reason.
            /// </summary>
            UNRECOG = 0x01,
            BAD_PARAM = 0x02,
            BUSY = 0x03
        }

        /// <summary>
        /// Unpacks a 16-bit date: bits 15..9 hold the year minus 2000 (so 2000 to 2127), bits 8..5
        /// the month and bits 4..0 the day. The result is formatted as DD-Mon-YYYY, the same form
        /// GetFactoryInfoFromForm parses back.
        /// </summary>
        public static string MfgDateToStr(ushort mfgDate)
        {
            // Shifting the masked top seven bits right by 9 gives 0..127, so adding 2000 can never
            // exceed 2127.
            ushort year = (ushort)(((mfgDate & 0xFE00) >> 9) + 2000);
            byte month = (byte)((mfgDate & 0x01E0) >> 5);
            byte days = (byte)((mfgDate & 0x001F) >> 0);
            string mfgDateStr;

            // Pads single-digit days to two characters, so a day field of 7 prints as 07 and a day
            // field of 0 prints as 00.
            if (days < 10)
            {
                mfgDateStr = "0";
                mfgDateStr += days.ToString();
            }
            else
                mfgDateStr = days.ToString();

            mfgDateStr += "-"; 
            // The month field spans 0..15, so values 0 and 13..15 reach the default case and print
            // as MMM.
            mfgDateStr += numToMonthStrCat(month); 
            mfgDateStr += "-"; 
            mfgDateStr += year.ToString();
            return mfgDateStr;
        }

        /// <summary>
        /// Maps 1..12 to three-letter English month names and any other value to MMM.
        /// GetFactoryInfoFromForm recognises these same twelve names when parsing a date.
        /// </summary>
        public static string numToMonthStrCat(byte monthValIn)
        {
            switch (monthValIn)
            {
                case 1: return "Jan"; 
                case 2: return "Feb"; 
                case 3: return "Mar"; 
                case 4: return "Apr"; 
                case 5: return "May"; 
                case 6: return "Jun"; 
                case 7: return "Jul"; 
                case 8: return "Aug"; 
                case 9: return "Sep";
                case 10: return "Oct";
                case 11: return "Nov";
                case 12: return "Dec"; default: return "MMM";
            }
        }

        /*******************************************/
        //   5.RFI(Rcd Factory Info) | 
        //   ACK(0x06) | string(model) | char(verHW) |
        //   char(opts) | char(verFW) | char(verUI) | serial |
        //   date
        //                            | NAK(0x15) | stausByte
        public static bool ReadFactoryInfo(PortHandle ph)
        {
            // The frame carries no arguments: SOH, R, F, I, CR, five bytes in all.
            byte[] payload = new byte[5];
            payload[0] = (byte)PktControl.SOH;
            payload[1] = (byte)'R';
            payload[2] = (byte)'F';
            payload[3] = (byte)'I';
            payload[4] = (byte)PktControl.CR;
            // Unlike the other command methods, this one writes without first checking that the
            // port exists and is open.
            SerialPort port = ph.GetPort();
            DataTrapper dt = ph.dataTrapper;
            port.Write(payload, 0, 5);
            dt.SetTrap(DataTrapper.EncodeTerminator(500, 25, "\r"), 1000);
            // Blocks the calling thread, polling every 20 ms until the trap leaves its set state;
            // the checks below then tell which outcome it reached.
            while (dt.IsSet())
            {
                Thread.Sleep(20);
            }
            
            if(dt.IsTriggered())
            {                
                // Each char of the captured string stands for one byte of the device's reply.
                char[] capData = dt.GetCaptured().ToCharArray();
                ushort capPtr = 0;
                // Finds the first ACK or NAK, skipping any bytes before it. If neither appears,
                // capPtr stays 0 and the branches below look at the first captured byte, ending in
                // the Nothing there! message.
                for (int k = 0; k < capData.Length; k++)
                {
                    if (capData[k] == (byte)PktControl.ACK ||
                        capData[k] == (byte)PktControl.NAK)
                    {
                        capPtr = (ushort)k;
                        break;
                    }
                }
                if (capData[capPtr] == (byte)PktControl.NAK)
                {
                    Console.Write("Failure to get factory information! ");
                    // The status byte follows the NAK.
                    byte capDataState = (byte)capData[capPtr + 1];
                    // After printing the reason, every NAK outcome falls through to the final
                    // return false.
                    switch (capDataState)
                    {
                        case (byte)BLD_Resps.UNRECOG:
                            Console.WriteLine("Unrecognized command or communication error.");
                            break;
                        case (byte)BLD_Resps.BAD_PARAM:
                            Console.WriteLine("Bad command parameters.");
                            break;
                        case (byte)BLD_Resps.BUSY:
                            Console.WriteLine("Device busy.");
                            break;
                    }

                }
                else if (capData[capPtr] == (byte)PktControl.ACK)
                {
                    // After the ACK the reply holds 24 bytes: a 10-byte model, verHW, optsRadio,
                    // FW major, FW minor, a 2-byte build, flavor, verUI, a 4-byte serial and a
                    // 2-byte mfgDate. The multi-byte fields are little-endian.
                    FactoryInfo factInfo = new FactoryInfo();
                    capPtr++;
                    factInfo.model = new string(capData, capPtr, 10);
                    // Strips NUL padding from both ends of the fixed 10-char model; spaces or
                    // other padding are kept.
                    factInfo.model = factInfo.model.Trim(new char[] { '\0' });
                    capPtr += 10;
                    factInfo.verHW = capData[capPtr++];
                    factInfo.optsRadio = capData[capPtr++];
                    factInfo.verFW_maj = (byte)(capData[capPtr++]);
                    factInfo.verFW_min = (byte)(capData[capPtr++]);
                    // C# evaluates operands left to right, so the first post-incremented byte is
                    // the low byte: bytes 0x34 then 0x12 give a build of 0x1234.
                    factInfo.verFW_bld = (ushort)(capData[capPtr++] | (ushort)(capData[capPtr++] << 8));
                    factInfo.flavor = capData[capPtr++];
                    factInfo.verUI = capData[capPtr++];
                    // Same low-byte-first order across four bytes: 0x78, 0x56, 0x34, 0x12 give
                    // serial 0x12345678.
                    factInfo.sernum = capData[capPtr++] | (uint)((uint)capData[capPtr++] << 8) |
                      (uint)(capData[capPtr++] << 16) | (uint)(capData[capPtr++] << 24);
                    factInfo.mfgDate = (ushort)(capData[capPtr++] | (ushort)(capData[capPtr++] << 8));
                    // Stores the decoded record on the handle. This is the only path in the method
                    // that returns true.
                    ph.SetFactoryInfo(factInfo);
                    return true;
                }
                else
                {
                    Console.WriteLine("Nothing there!");
                }
            }
            else if (dt.IsAborted())
            {
                Console.WriteLine("Aborted...did not get proper response!");
            }
            return false;
        }

        /// <summary>
        /// Builds a FactoryInfo from form text without talking to the device. verUI keeps its
        /// constructor default, and the model string is stored as given, with no trimming or length
        /// check.
        /// </summary>
        public static FactoryInfo GetFactoryInfoFromForm(string model, char flavor,
          string firmware, char hardware, string sernum, string mfgDate,
          bool updateMfgDate, char radioOpts)
        {
            FactoryInfo fi = new FactoryInfo();
            fi.flavor = flavor;
            fi.model = model;
            fi.verHW = hardware;
            char[] delim = new char[] { ' ', '.' };
            // Splits on both spaces and dots and uses parts 0, 1 and 3, skipping part 2. For
            // example, "1.2 build 34" gives major 1, minor 2, build 34. A missing part throws
            // IndexOutOfRangeException, and a non-numeric or out-of-range part throws from Parse.
            string[] fws = firmware.Split(delim);
            fi.verFW_maj = byte.Parse(fws[0]);
            fi.verFW_min = byte.Parse(fws[1]);
            fi.verFW_bld = ushort.Parse(fws[3]);
            DateTime time;
            if (updateMfgDate == true)
            {
                // Takes today's local date with the time stripped, ignoring the mfgDate text.
                time = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, DateTimeOffset.Now.Day);
            }
            else
            {
                // Expects DD-Mon-YYYY, as MfgDateToStr produces. An unknown month name falls back
                // to 1, while a non-numeric day or year, or a day not valid for that month,
                // throws.
                string[] str = mfgDate.Split(new char[] { '-' });
                byte month;
                switch (str[1])
                {
                    case "Jan": month = 1; break;
                    case "Feb": month = 2; break;
                    case "Mar": month = 3; break;
                    case "Apr": month = 4; break;
                    case "May": month = 5; break;
                    case "Jun": month = 6; break;
                    case "Jul": month = 7; break;
                    case "Aug": month = 8; break;
                    case "Sep": month = 9; break;
                    case "Oct": month = 10; break;
                    case "Nov": month = 11; break;
                    case "Dec": month = 12; break;
                    default: month = 1; break;
                }
                time = new DateTime(int.Parse(str[2]), month, int.Parse(str[0]));
            }
            // Repacks as year minus 2000 in bits 15..9, month in 8..5 and day in 4..0. The masks
            // drop any overflow, so a year of 2128 gives offset 128, whose shifted value 0x10000
            // masks to 0.
            ushort initTime = (ushort)((((ushort)time.Year - 2000) << 9) & (0xFE00));
            initTime |= (ushort)((time.Month << 5) & (0x01E0));
            initTime |= (ushort)((time.Day << 0) & (0x001F));
            fi.mfgDate = initTime;
            fi.optsRadio = radioOpts;
            // uint.Parse throws on empty, non-numeric, negative or too-large serial text.
            fi.sernum = uint.Parse(sernum);
            return fi;
        }

        /// <summary>
        /// Sends SST with one argument byte, 1 to turn on and 0 to turn off. Returns true only when
        /// the port is open, the trap triggers and the first captured byte is ACK.
        /// </summary>
        public static bool StatusLED(PortHandle ph, bool turnON)
        {
            SerialPort port = ph.GetPort();
            if (port != null && port.IsOpen)
            {
                byte[] payload = new byte[6];
                payload[0] = (byte)PktControl.SOH;
                payload[1] = (byte)'S';
                payload[2] = (byte)'T';
                payload[3] = (byte)'S';
                payload[4] = turnON ? (byte)1 : (byte)0;
                payload[5] = (byte)PktControl.CR;
                port.Write(payload, 0, 6);
                DataTrapper dt = ph.dataTrapper;
                dt.SetTrap(DataTrapper.EncodeTerminator(500, 1, "\r"), 1000);
                while (dt.IsSet())
                {
                    Thread.Sleep(20);
                }

                if (dt.IsTriggered())
                {
                    // Indexes the capture directly, with no null or length guard.
                    if (dt.GetCaptured()[0] == (byte)PktControl.ACK)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sends SDI with no arguments. It uses the same ACK-first success rule as StatusLED but
        /// guards against a null or empty capture before indexing.
        /// </summary>
        public static bool SDI12Mode(PortHandle ph)
        {
            SerialPort port = ph.GetPort();
            if (port != null && port.IsOpen)
            {
                byte[] payload = new byte[5];
                payload[0] = (byte)PktControl.SOH;
                payload[1] = (byte)'S';
                payload[2] = (byte)'D';
                payload[3] = (byte)'I';
                payload[4] = (byte)PktControl.CR;
                port.Write(payload, 0, 5);
                DataTrapper dtSDI = ph.dataTrapper;
                dtSDI.SetTrap(DataTrapper.EncodeTerminator(500, 1, "\r"), 1000);
                while (dtSDI.IsSet())
                {
                    Thread.Sleep(20);
                }

                if (dtSDI.IsTriggered())
                {
                    string output = dtSDI.GetCaptured();
                    if (output != null && output.Length >= 1)
                    {
                        if (output[0] == (byte)PktControl.ACK)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sends GBT and, on success only, overwrites temperatureOut. On any false return the
        /// caller's value is left untouched.
        /// </summary>
        public static bool GetBoxTemperature(PortHandle ph, ref float temperatureOut)
        {
            SerialPort port = ph.GetPort();
            if (port != null && port.IsOpen)
            {
                byte[] payload = new byte[5];
                payload[0] = (byte)PktControl.SOH;
                payload[1] = (byte)'G';
                payload[2] = (byte)'B';
                payload[3] = (byte)'T';
                payload[4] = (byte)PktControl.CR;
                port.Write(payload, 0, 5);
                DataTrapper dt = ph.dataTrapper;
                dt.SetTrap(DataTrapper.EncodeTerminator(500, 1, "\r"), 1000);
                while (dt.IsSet())
                {
                    Thread.Sleep(20);
                }

                if (dt.IsTriggered())
                {
                    string output = dt.GetCaptured();
                    if (output != null && output.Length >= 3)
                    {
                        if (output[0] == (byte)PktControl.ACK)
                        {
                            // Bytes 1 and 2 form a signed little-endian count of hundredths. Bytes
                            // 0x2C, 0x01 give 300, or 3.00. Bytes 0x18, 0xFC sum to 64536, which
                            // the short cast wraps to -1000, or -10.00.
                            temperatureOut = (short)(output[1] + ((short)output[2] << 8));
                            temperatureOut /= 100;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sends PVC. iSolarOut is written only when the reply has at least three chars and starts
        /// with ACK.
        /// </summary>
        public static bool GetSolarCurrent(PortHandle ph, ref short iSolarOut)
        {
            SerialPort port = ph.GetPort();
            if (port != null && port.IsOpen)
            {
                byte[] payload = new byte[5];
                payload[0] = (byte)PktControl.SOH;
                payload[1] = (byte)'P';
                payload[2] = (byte)'V';
                payload[3] = (byte)'C';
                payload[4] = (byte)PktControl.CR;
                port.Write(payload, 0, 5);
                DataTrapper dt = ph.dataTrapper;
                dt.SetTrap(DataTrapper.EncodeTerminator(500, 2, "\r"), 1000);
                while (dt.IsSet())
                {
                    Thread.Sleep(20);
                }

                if (dt.IsTriggered())
                {
                    string output = dt.GetCaptured();
                    if (output != null && output.Length >= 3)
                    {
                        if (output[0] == (byte)PktControl.ACK)
                        {
                            // The raw signed value is returned unscaled. Bytes 0xF6, 0xFF give
                            // 0xFFF6, which the Int16 cast wraps to -10.
                            iSolarOut = (Int16)((Int16)output[1] + ((Int16)output[2] << 8));
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sends LRT. On an ACK reply of at least three chars, reply bytes 1 and 2 are combined
        /// into rssiOut as a signed little-endian value, with no scaling.
        /// </summary>
        public static bool LoRaTest(PortHandle ph, ref short rssiOut)
        {
            SerialPort port = ph.GetPort();
            if (port != null && port.IsOpen)
            {
                byte[] payload = new byte[5];
                payload[0] = (byte)PktControl.SOH;
                payload[1] = (byte)'L';
                payload[2] = (byte)'R';
                payload[3] = (byte)'T';
                payload[4] = (byte)PktControl.CR;
                port.Write(payload, 0, 5);
                DataTrapper dtLoRa = ph.dataTrapper;
                dtLoRa.SetTrap(DataTrapper.EncodeTerminator(500, 2, "\r"), 1000);
                while (dtLoRa.IsSet())
                {
                    Thread.Sleep(20);
                }

                if (dtLoRa.IsTriggered())
                {
                    string output = dtLoRa.GetCaptured();
                    if (output != null && output.Length >= 3)
                    {
                        if (output[0] == (byte)PktControl.ACK)
                        {
                            rssiOut = (short)((short)(output[1]) + ((short)output[2] << 8));
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        
       /// <summary>
       /// Shows every captured char as its decimal value followed by a space. For example, a
       /// capture of ACK then CR displays "capData: 6 13 ".
       /// </summary>
       private static void ShowCapData(string capData)
        {
            string outstr = "";
            for (int k = 0; k < capData.Length; k++)
                outstr += (byte)capData[k] + " ";
            MessageBox.Show("capData: " + outstr);
        }
        
        /// <summary>
        /// Sends GBV. battVOut is written only on success; otherwise the caller's value stays as it
        /// was.
        /// </summary>
        public static bool GetBatteryVoltage(PortHandle ph, ref float battVOut)
        {
            SerialPort port = ph.GetPort();
            if (port != null && port.IsOpen)
            {
                byte[] payload = new byte[5];
                payload[0] = (byte)PktControl.SOH;
                payload[1] = (byte)'G';
                payload[2] = (byte)'B';
                payload[3] = (byte)'V';
                payload[4] = (byte)PktControl.CR;
                port.Write(payload, 0, 5);
                DataTrapper dt = ph.dataTrapper;
                dt.SetTrap(DataTrapper.EncodeTerminator(500, 1, "\r"), 1000);
                while (dt.IsSet())
                {
                    Thread.Sleep(20);
                }

                if (dt.IsTriggered())
                {
                    string output = dt.GetCaptured();
                    if (output != null && output.Length >= 3)
                    {
                        if (output[0] == (byte)PktControl.ACK)
                        {
                            // Signed little-endian count of thousandths: bytes 0x74, 0x0E give
                            // 3700, which the division turns into 3.7.
                            battVOut = (Int16)((Int16)output[1] + ((Int16)output[2] << 8));
                            battVOut /= 1000;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sends RDT. Reply bytes 1 to 4 are read as unsigned little-endian Unix seconds, and
        /// dateTimeOut is set only on an ACK reply.
        /// </summary>
        public static bool GetDeviceDateTime(PortHandle ph, ref DateTime dateTimeOut)
        {
            SerialPort port = ph.GetPort();
            if (port != null && port.IsOpen)
            {
                byte[] payload = new byte[5];
                payload[0] = (byte)PktControl.SOH;
                payload[1] = (byte)'R';
                payload[2] = (byte)'D';
                payload[3] = (byte)'T';
                payload[4] = (byte)PktControl.CR;
                port.Write(payload, 0, 5);
                DataTrapper dt = ph.dataTrapper;
                dt.SetTrap(DataTrapper.EncodeTerminator(500, 2, "\r"), 1000);
                while (dt.IsSet())
                {
                    Thread.Sleep(20);

                }

                if (dt.IsTriggered())
                {
                    string output = dt.GetCaptured();

                    // Reads bytes 1 to 4 without a length check, unlike the sensor reads above.
                    if (output[0] == (byte)PktControl.ACK)
                    {
                        byte testByte0 = (byte)(output[1]);
                        byte testByte1 = (byte)(output[2]);
                        byte testByte2 = (byte)(output[3]);
                        byte testByte3 = (byte)(output[4]);
                        // FromUnixTimeSeconds yields a zero-offset value. The DateTime built from
                        // its fields therefore carries UTC wall-clock time with Unspecified kind,
                        // and fractions of a second do not arise.
                        DateTimeOffset dofst =
                            DateTimeOffset.FromUnixTimeSeconds((uint)(testByte0 | (testByte1 << 8) | (testByte2 << 16) | (testByte3 << 24)));
                        dateTimeOut = new DateTime(dofst.Year, dofst.Month, dofst.Day, dofst.Hour, dofst.Minute, dofst.Second);
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Sends WDT followed by four little-endian bytes of Unix seconds. Returns true only on ACK
        /// as the first captured byte.
        /// </summary>
        public static bool SetDeviceDateTime(PortHandle ph, DateTime dateTimeIn)
        {
            SerialPort port = ph.GetPort();
            if (port != null && port.IsOpen)
            {
                // ToFileTime treats a Local or Unspecified DateTime as local time and converts it
                // to UTC, so the seconds sent are a true UTC instant. A value from
                // GetDeviceDateTime, with UTC fields but Unspecified kind, is taken as local here.
                DateTimeOffset timeOffset = DateTimeOffset.FromFileTime(dateTimeIn.ToFileTime());
                UInt32 unixSeconds = (UInt32)timeOffset.ToUnixTimeSeconds();
                byte[] payload = new byte[9];
                payload[0] = (byte)PktControl.SOH;
                payload[1] = (byte)'W';
                payload[2] = (byte)'D';
                payload[3] = (byte)'T';
                // Low byte first, matching the order GetDeviceDateTime reads: 0x12345678 goes out
                // as 78 56 34 12.
                payload[4] = (byte)(unixSeconds & 0x000000FF);
                payload[5] = (byte)((unixSeconds & 0x0000FF00) >> 8);
                payload[6] = (byte)((unixSeconds & 0x00FF0000) >> 16);
                payload[7] = (byte)((unixSeconds & 0xFF000000) >> 24);
                payload[8] = (byte)PktControl.CR;
                port.Write(payload, 0, 9);
                DataTrapper dt = ph.dataTrapper;
                dt.SetTrap(DataTrapper.EncodeTerminator(500, 1, "\r"), 1000);
                while (dt.IsSet())
                {
                    Thread.Sleep(20);
                }

                if (dt.IsTriggered())
                {
                    if (dt.GetCaptured()[0] == (byte)PktControl.ACK)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Uses the same time conversion and byte order as SetDeviceDateTime. The four-letter ALRM
        /// code makes the frame ten bytes, with the seconds at indices 5 to 8.
        /// </summary>
        public static bool SetDeviceAlarm(PortHandle ph, DateTime dateTimeIn)
        {
            SerialPort port = ph.GetPort();
            if (port != null && port.IsOpen)
            {
                DateTimeOffset timeOffset = DateTimeOffset.FromFileTime(dateTimeIn.ToFileTime());
                UInt32 unixSeconds = (UInt32)timeOffset.ToUnixTimeSeconds();
                byte[] payload = new byte[10];
                payload[0] = (byte)PktControl.SOH;
                payload[1] = (byte)'A';
                payload[2] = (byte)'L';
                payload[3] = (byte)'R';
                payload[4] = (byte)'M';
                payload[5] = (byte)(unixSeconds & 0x000000FF);
                payload[6] = (byte)((unixSeconds & 0x0000FF00) >> 8);
                payload[7] = (byte)((unixSeconds & 0x00FF0000) >> 16);
                payload[8] = (byte)((unixSeconds & 0xFF000000) >> 24);
                payload[9] = (byte)PktControl.CR;
                port.Write(payload, 0, 10);
                DataTrapper dt = ph.dataTrapper;
                dt.SetTrap(DataTrapper.EncodeTerminator(500, 1, "\r"), 1000);
                while (dt.IsSet())
                {
                    Thread.Sleep(20);
                }

                if (dt.IsTriggered())
                {
                    if (dt.GetCaptured()[0] == (byte)PktControl.ACK)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sends SLP with no arguments. Returns true only for an open port, a triggered trap and a
        /// non-empty capture starting with ACK.
        /// </summary>
        public static bool SleepDevice(PortHandle ph)
        {
            SerialPort port = ph.GetPort();
            if (port != null && port.IsOpen)
            {
                byte[] payload = new byte[5];
                payload[0] = (byte)PktControl.SOH;
                payload[1] = (byte)'S';
                payload[2] = (byte)'L';
                payload[3] = (byte)'P';
                payload[4] = (byte)PktControl.CR;
                port.Write(payload, 0, 5);
                DataTrapper dt = ph.dataTrapper;
                dt.SetTrap(DataTrapper.EncodeTerminator(500, 1, "\r"), 1000);
                while (dt.IsSet())
                {
                    Thread.Sleep(20);
                }

                if (dt.IsTriggered())
                {
                    string output = dt.GetCaptured();
                    if (output != null && output.Length >= 1)
                    {
                        if (output[0] == (byte)PktControl.ACK)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Sends SDC: the gateway checks its SD card. Success requires ACK as the first reply byte.
        /// </summary>
        public static bool CheckSDCard(PortHandle ph)
        {
            return AckedCommand(ph, 'S', 'D', 'C');
        }

        /// <summary>
        /// Sends CMT: the gateway checks its cell modem link. Success requires ACK as the first
        /// reply byte.
        /// </summary>
        public static bool CheckCellModem(PortHandle ph)
        {
            return AckedCommand(ph, 'C', 'M', 'T');
        }

        /// <summary>
        /// Shared body for argument-free three-letter commands: SOH, c1, c2, c3, CR. Each char is
        /// cast to a byte, so only its low eight bits are sent.
        /// </summary>
        private static bool AckedCommand(PortHandle ph, char c1, char c2, char c3)
        {
            SerialPort port = ph.GetPort();
            if (port != null && port.IsOpen)
            {
                byte[] payload = new byte[5];
                payload[0] = (byte)PktControl.SOH;
                payload[1] = (byte)c1;
                payload[2] = (byte)c2;
                payload[3] = (byte)c3;
                payload[4] = (byte)PktControl.CR;
                port.Write(payload, 0, 5);
                DataTrapper dt = ph.dataTrapper;
                dt.SetTrap(DataTrapper.EncodeTerminator(500, 1, "\r"), 1000);
                while (dt.IsSet())
                {
                    Thread.Sleep(20);
                }

                if (dt.IsTriggered())
                {
                    string output = dt.GetCaptured();
                    if (output != null && output.Length >= 1)
                    {
                        if (output[0] == (byte)PktControl.ACK)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Address and length both go out low byte first, and a negative address is sent as its
        /// two's-complement bytes. For example, address 0x00010000 with len 256 sends 00 00 01 00
        /// then 00 01.
        /// </summary>
        public static bool EraseFlash(PortHandle ph, int address, ushort len)
        {
            SerialPort port = ph.GetPort();
            if (port != null && port.IsOpen)
            {
                // Only the address and length are sent; the command ends at the CR.
                byte[] payload = new byte[10];
                payload[0] = (byte)PktControl.SOH;
                payload[1] = (byte)'E';
                payload[2] = (byte)'F';
                payload[3] = (byte)((address & 0x000000FF));
                payload[4] = (byte)((address & 0x0000FF00) >> 8);
                payload[5] = (byte)((address & 0x00FF0000) >> 16);
                payload[6] = (byte)((address & 0xFF000000) >> 24);
                payload[7] = (byte)((len & 0x00FF));
                payload[8] = (byte)((len & 0xFF00) >> 8);
                payload[9] = (byte)PktControl.CR;
                port.Write(payload, 0, 10);
                DataTrapper dt = ph.dataTrapper;
                dt.SetTrap(DataTrapper.EncodeTerminator(500, 1, "\r"), 1000);
                while (dt.IsSet())
                {
                    Thread.Sleep(20);
                }

                if (dt.IsTriggered())
                {
                    if (dt.GetCaptured()[0] == (byte)PktControl.ACK)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Frame layout: 9 header bytes, then len data bytes, then CR, for len + 10 bytes in all.
        /// With len 4, data fills indices 9 to 12, CR sits at 13, and 14 bytes are written.
        /// </summary>
        public static bool WriteFlash(PortHandle ph, int address, byte[] dataIn, ushort len)
        {
            SerialPort port = ph.GetPort();
            if (port != null && port.IsOpen)
            {
                byte[] payload = new byte[len + 10];
                payload[0] = (byte)PktControl.SOH;
                payload[1] = (byte)'W';
                payload[2] = (byte)'F';
                payload[3] = (byte)((address & 0x000000FF));
                payload[4] = (byte)((address & 0x0000FF00) >> 8);
                payload[5] = (byte)((address & 0x00FF0000) >> 16);
                payload[6] = (byte)((address & 0xFF000000) >> 24);
                payload[7] = (byte)((len & 0x00FF));
                payload[8] = (byte)((len & 0xFF00) >> 8);
                // Copies only the first len bytes of dataIn. Extra bytes are ignored, and a dataIn
                // shorter than len throws.
                for (int k = 9; k < 9 + len; k++)
                {
                    payload[k] = dataIn[k - 9];
                }
                payload[9 + len] = (byte)PktControl.CR;
                port.Write(payload, 0, 10 + len);
                DataTrapper dt = ph.dataTrapper;
                dt.SetTrap(DataTrapper.EncodeTerminator(500, 1, "\r"), 1000);
                while (dt.IsSet())
                {
                    Thread.Sleep(20);
                }

                if (dt.IsTriggered())
                {
                    if (dt.GetCaptured()[0] == (byte)PktControl.ACK)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Sends RF with address and length. On success, copies the len bytes that follow the ACK
        /// into dataOut, which the caller must size to at least len.
        /// </summary>
        public static bool ReadFlash(PortHandle ph, int address, ref byte[] dataOut, ushort len)
        {
            SerialPort port = ph.GetPort();
            if (port != null && port.IsOpen)
            {
                byte[] payload = new byte[10];
                payload[0] = (byte)PktControl.SOH;
                payload[1] = (byte)'R';
                payload[2] = (byte)'F';
                payload[3] = (byte)((address & 0x000000FF));
                payload[4] = (byte)((address & 0x0000FF00) >> 8);
                payload[5] = (byte)((address & 0x00FF0000) >> 16);
                payload[6] = (byte)((address & 0xFF000000) >> 24);
                payload[7] = (byte)((len & 0x00FF));
                payload[8] = (byte)((len & 0xFF00) >> 8);
                payload[9] = (byte)PktControl.CR;
                port.Write(payload, 0, 10);
                DataTrapper dt = ph.dataTrapper;
                dt.SetTrap(DataTrapper.EncodeTerminator(500, 2, "\r"), 1000);
                while (dt.IsSet())
                {
                    Thread.Sleep(20);
                }

                if (dt.IsTriggered())
                {
                    string output = dt.GetCaptured();
                    // Needs ACK plus at least len + 1 more chars. With len 16 the capture must be
                    // 18 chars or longer, and anything after byte len is ignored.
                    if (output[0] == (byte)PktControl.ACK && output.Length >= (len + 2))
                    {
                        for(ushort k=0;k<len;k++)
                        {
                            dataOut[k] = (byte)output[k+1];
                        }
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Sends ASCII ESC (27), CAN and CR without an SOH. Returns true when the first captured
        /// byte is ACK.
        /// </summary>
        public static bool InterruptDevice(PortHandle ph)
        {
            SerialPort port = ph.GetPort();
            if (port != null && port.IsOpen)
            {
                byte[] payload = new byte[3];
                payload[0] = 27;
                payload[1] = (byte)PktControl.CAN;
                payload[2] = (byte)PktControl.CR;
                port.Write(payload, 0, 3);
                DataTrapper dt = ph.dataTrapper;
                dt.SetTrap(DataTrapper.EncodeTerminator(500, 1, "\r"), 1000);
                while (dt.IsSet())
                {
                    Thread.Sleep(20);
                }

                if (dt.IsTriggered())
                {
                    string output = dt.GetCaptured();
                    if (output[0] == (byte)PktControl.ACK)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Sends UEM with no arguments. Success requires a non-empty capture starting with ACK.
        /// </summary>
        public static bool UARTEchoMode(PortHandle ph)
        {
            SerialPort port = ph.GetPort();
            if (port != null && port.IsOpen)
            {
                byte[] payload = new byte[5];
                payload[0] = (byte)PktControl.SOH;
                payload[1] = (byte)'U';
                payload[2] = (byte)'E';
                payload[3] = (byte)'M';
                payload[4] = (byte)PktControl.CR;
                port.Write(payload, 0, 5);
                DataTrapper dt = ph.dataTrapper;
                dt.SetTrap(DataTrapper.EncodeTerminator(500, 1, "\r"), 1000);
                while (dt.IsSet())
                {
                    Thread.Sleep(20);
                }

                if (dt.IsTriggered())
                {
                    string output = dt.GetCaptured();
                    if (output != null && output.Length >= 1)
                    {
                        if (output[0] == (byte)PktControl.ACK)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sends in two writes: first the 5-byte WFI command, then after a 50 ms pause 8 binary
        /// bytes in the same buffer. Those bytes are verHW, optsRadio, a little-endian serial and a
        /// little-endian mfgDate. The model, firmware fields, flavor and verUI are not sent.
        /// </summary>
        public static bool WriteFactoryInfo(PortHandle ph, FactoryInfo fi)
        {
            byte[] factoryBasic = new byte[8];
            SerialPort port = ph.GetPort();

            if (port != null && port.IsOpen)
            {
                DataTrapper dtFactInfo = ph.dataTrapper;
                factoryBasic[0] = (byte)PktControl.SOH;
                factoryBasic[1] = (byte)'W';
                factoryBasic[2] = (byte)'F';
                factoryBasic[3] = (byte)'I';
                factoryBasic[4] = (byte)PktControl.CR;
                // Only the first 5 of the buffer's 8 bytes go out here; all 8 are overwritten
                // below before the second write.
                port.Write(factoryBasic, 0, 5);
                // The trap is armed only after both writes, so the single reply is awaited for the
                // whole exchange.
                Thread.Sleep(50);

                // verHW and optsRadio are chars cast to one byte each, so only their low eight
                // bits are sent.
                factoryBasic[0] = (byte)fi.verHW;
                factoryBasic[1] = (byte)fi.optsRadio;
                factoryBasic[2] = (byte)((fi.sernum & 0x000000FF));
                factoryBasic[3] = (byte)((fi.sernum & 0x0000FF00) >> 8);
                factoryBasic[4] = (byte)((fi.sernum & 0x00FF0000) >> 16);
                factoryBasic[5] = (byte)((fi.sernum & 0xFF000000) >> 24);
                factoryBasic[6] = (byte)(fi.mfgDate & 0x00FF);
                factoryBasic[7] = (byte)((fi.mfgDate & 0xFF00) >> 8);
                port.Write(factoryBasic, 0, 8);
                dtFactInfo.SetTrap(DataTrapper.EncodeTerminator(500, 1, "\r"), 1000);
                while (dtFactInfo.IsSet())
                {
                    Thread.Sleep(20);
                }

                if (dtFactInfo.IsTriggered())
                {
                    char[] capData = dtFactInfo.GetCaptured().ToCharArray();

                    // Unlike the read path, only the first byte is checked.
                    if (capData[0] == (byte)PktControl.NAK)
                    {
                        Console.Write("Failure to set factory information! ");
                        byte capDataState = (byte)capData[1];
                        // An unrecognised status byte prints only the failure prefix and still
                        // returns false.
                        switch (capDataState)
                        {
                            case (byte)BLD_Resps.UNRECOG:
                                Console.WriteLine("Unrecognized command or communication error.");
                                break;
                            case (byte)BLD_Resps.BAD_PARAM:
                                Console.WriteLine("Bad command parameters.");
                                break;
                            case (byte)BLD_Resps.BUSY:
                                Console.WriteLine("Device busy.");
                                break;
                        }
                        return false;
                    }
                    else if (capData[0] == (byte)PktControl.ACK)
                    {
                        Console.WriteLine("Success!");
                        return true;
                    }
                    else
                    {
                        Console.WriteLine("Nothing there!");
                        return false;
                    }
                }
                else if (dtFactInfo.IsAborted())
                {
                    Console.WriteLine("Aborted...did not get proper response!");
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Fields are declared in the same order that ReadFactoryInfo decodes them from the RFI
        /// reply.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class FactoryInfo
        {
            public string model;
            public char verHW;
            public char optsRadio;
            public byte verFW_maj;
            public byte verFW_min;
            public ushort verFW_bld;
            public char flavor;
            public char verUI;
            public uint sernum;
            public ushort mfgDate;
            /// <summary>
            /// Defaults hold until ReadFactoryInfo or GetFactoryInfoFromForm fills the record:
            /// model is "unknown", the version, flag and serial fields are zero, and mfgDate is a
            /// fixed non-zero packed value.
            /// </summary>
            public FactoryInfo()
            {
                model = "unknown";
                verHW = (char)0x00;
                optsRadio = (char)0x00;
                verFW_maj = 0x00;
                verFW_min = 0x00;
                verFW_bld = 0x0000;
                flavor = (char)0x00;
                verUI = (char)0x00;
                sernum = 0x00000000;
                mfgDate = 0x2681;
            }
        }
    }
}
