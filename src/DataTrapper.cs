using System;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Timers;

namespace NodeGatewayUtil
{
    /// <summary>
    /// Captures serial text into a 256-slot ring of chunks and ends a capture on a quiet gap
    /// (spacing timer), a matched terminator string, or an overall timeout. Data handling runs on
    /// worker threads and timer callbacks, so the state flags are volatile.
    /// </summary>
    public class DataTrapper : IDisposable
    {
        private System.Timers.Timer tmrTimeout = null;
        private System.Timers.Timer tmrSpacing = null;

        private volatile bool trapSet = false, evalPattern = false, evalTerminator = false;
        private IncomingData listener = null;
        private uint timeout = 0;
        private ushort trappedCharCount = 0;

        private uint endOfPatternIdx = 0; 

        /// <summary>
        /// One slot per ReadExisting chunk, not per byte; the byte indices wrap at 256, so more
        /// than 256 chunks in one capture overwrite its oldest chunks.
        /// </summary>
        private string[] captured = new string[256];

        private byte trapIdx=0;
        private byte begIdx = 0;
        private byte endIdx = 0;

        /// <summary>
        /// ProcessRX is synchronized, so only one thread drains the port at a time: each caller
        /// waits its turn, finds lockRX clear and makes one pass of its own.
        /// </summary>
        private volatile bool lockRX = false;
        private volatile byte runAgain = 0;

        // Flags to set terminator behavior
        public const byte TERMFLAG_UseRegularExpression = 0x01;
        public const byte TERMFLAG_TriggerOnBytesRX = 0x02;
        public const byte TERMFLAG_TermBytesRXCountedAfterPatternMatch = 0x04;
        public const byte TERMFLAG_IgnorePattern = 0x08;

        public const byte OUTCOME_TriggeredSpacing = 0x01;
        public const byte OUTCOME_TriggeredPattern = 0x02;
        public const byte OUTCOME_TriggeredTerminator = 0x04;
        public const byte OUTCOME_TriggeredPatternAndTerminator = 0x08;
        public const byte OUTCOME_AbortedTimeout = 0x10;
        public const byte OUTCOME_AbortedPatternMismatch = 0x20;

        public delegate void IncomingData(String rxData);

        string terminatorStr;
        int minBytesBeforeTerminator;
        /// <summary>
        /// Used when SetTrap gets no terminator; 650 is also the largest value the 4-bit spacing
        /// code can carry.
        /// </summary>
        ushort defaultSpacingTerminatorDuration = 650;

        //outcome indicates what kind of terminator triggered the end of data course.
        public byte outcome = 0;

        //Create blank Data Trapper
        public DataTrapper()
        {
            trapIdx = 0;
        }

        ~DataTrapper()
        {
           
        }

        public void Dispose()
        {
            captured = null;

            if (tmrSpacing != null)
            {
                tmrSpacing.Enabled = false;
                tmrSpacing.Dispose();
            }
            if (tmrTimeout != null)
            {
                tmrTimeout.Enabled = false;
                tmrTimeout.Dispose();
            }
        }

        /// <summary>
        /// An encoded Terminator is a byte array of arbitrary length (maximum of 55).  
        /// The first byte of the array describes the static spacing duration that will trigger 
        /// an end of the data capture process.  
        /// The 2nd and 3rd bytes describe a "minimum data byte" requirement that the data 
        /// trapper must receive before applying any fuzzy logic terminator resolutions.  
        /// The minimum byte requirement will cause the terminator to apply only after enough 
        /// bytes are captured to create a match on the pattern string.  
        /// For example, if the terminator pattern is 4 bytes, but 6 bytes are required to resolve, 
        /// the terminator will match the final 4 bytes of the incoming data.  The remaining invalid 
        /// preceding bytes are discarded at the end of the data capture.  
        /// The remaining bytes (4th and beyond) specify the pattern of the expected data terminator 
        /// (termination pattern).  The terminator is set to evaluate every time the buffer is 
        /// appended (new data is received).  The terminator attempts a match always on the packet 
        /// end boundary, i.e. the buffer is evaluated against termination pattern only when the 
        /// end of the term pattern matches the end of the received byte stream.
        /// </summary>
        /// <param name="spacingTerminatorDuration">The maximum duration since the last character 
        /// received before the terminator will consider the packet ended.</param>
        /// <param name="minBytesBeforeTerminator">This is interesting.  Terminator patterns can only
        /// exist in packets starting after or at a certain position indicated by this value.
        /// For example, if the terminating pattern is 5 bytes long, but the caller only needs the
        /// final 2 bytes of a consecutive 5+ byte packet... then the minBytesBeforeTerminator should be
        /// set to 5.  The first received packet must contain 5 bytes before the terminator applies,
        /// and looks to capture just the 6th (and beyond) character if it appears.  If the terminating
        /// pattern is guaranteed to be at the start of the packet, this value can be 0.</param>
        /// <param name="terminatorStr">The terminator pattern that the terminator will search for
        /// evaluting the received packet.  This can be arbitrary binary data ("\x03\x05\x00")
        /// and still be usable with the given encoding.</param>
        /// <param name="encoding">The encoding of the terminatorStr and the binary reading process.</param>
        /// <returns></returns>
        public static byte[] EncodeTerminator(ushort spacingTerminatorDuration, short minBytesBeforeTerminator, String terminatorStr, Encoding encoding = null)
        {
            if (terminatorStr == null)
            {
                terminatorStr = "";
            }

            if (encoding == null)
            {
                // Code page 28591 (ISO-8859-1) maps every byte 0x00-0xFF to one character and
                // back, so binary patterns survive the string round trip unchanged.
                encoding = Encoding.GetEncoding(28591);
            }

            byte[] patternBytes = encoding.GetBytes(terminatorStr);

            // Sized from the pattern's encoded bytes. Layout: [0] spacing code in the high
            // nibble, [1..2] minimum byte count little-endian, [3..] pattern bytes.
            byte[] encoded = new byte[patternBytes.Length + 3];

            encoded[0] = 0;
            // Only the high nibble is used; SetTrap masks with 0xF0 when decoding.
            encoded[0] |= GetBitsFromSpacing(spacingTerminatorDuration);

            // Stored little-endian; for example 0x0102 becomes encoded[1]=0x02 and
            // encoded[2]=0x01.
            encoded[1] = (byte)(minBytesBeforeTerminator & 0x00FF);
            encoded[2] = (byte)((minBytesBeforeTerminator & 0xFF00) >> 8);

            for (int i = 3; i < encoded.Length; i++)
            {
                encoded[i] = patternBytes[i - 3];
            }

            return encoded;
        }

        public void AddListener(IncomingData incomingData)
        {
            listener = incomingData;
        }

        public SerialDataReceivedEventHandler GetEventHandler()
        {
            return new SerialDataReceivedEventHandler(DataCatcher_SerialRXEvent);
        }

        /// <summary>
        /// Rounds a duration in ms up to the next step of the 16-step table that GetSpacingFromBits
        /// decodes; for example 120 becomes 0x50, which decodes to 150, and anything over 600
        /// becomes 650.
        /// </summary>
        private static byte GetBitsFromSpacing(ushort spacingVal)
        {
            if (spacingVal > 600)
            {
                return 0xF0;
            }
            if (spacingVal > 550)
            {
                return 0xE0;
            }
            if (spacingVal > 500)
            {
                return 0xD0;
            }
            if (spacingVal > 450)
            {
                return 0xC0;
            }
            if (spacingVal > 400)
            {
                return 0xB0;
            }
            if (spacingVal > 350)
            {
                return 0xA0;
            }
            if (spacingVal > 300)
            {
                return 0x90;
            }
            if (spacingVal > 250)
            {
                return 0x80;
            }
            if (spacingVal > 200)
            {
                return 0x70;
            }
            if (spacingVal > 150)
            {
                return 0x60;
            }
            if (spacingVal > 100)
            {
                return 0x50;
            }
            if (spacingVal > 75)
            {
                return 0x40;
            }
            if (spacingVal > 50)
            {
                return 0x30;
            }
            if (spacingVal > 25)
            {
                return 0x20;
            }
            if (spacingVal > 0)
            {
                return 0x10;
            }
            return 0x00;
        }

        /// <summary>
        /// Inverse of GetBitsFromSpacing; it reads only the high nibble, so the low nibble is
        /// ignored.
        /// </summary>
        private static ushort GetSpacingFromBits(byte bitsVal)
        {
            byte wantedBits = (byte)((bitsVal & 0xf0) >> 4);

            switch (wantedBits)
            {
                case 0x00:
                    return 0;
                case 0x01:
                    return 25;
                case 0x02:
                    return 50;
                case 0x03:
                    return 75;
                case 0x04:
                    return 100;
                case 0x05:
                    return 150;
                case 0x06:
                    return 200;
                case 0x07:
                    return 250;
                case 0x08:
                    return 300;
                case 0x09:
                    return 350;
                case 0x0A:
                    return 400;
                case 0x0B:
                    return 450;
                case 0x0C:
                    return 500;
                case 0x0D:
                    return 550;
                case 0x0E:
                    return 600;
                case 0x0F:
                    return 650;
            }

            return 0;
        }

        // Traps any packet pattern that is delivered that ends with the specified terminator.
        public void SetTrap(Byte[] terminator, uint timeout, Encoding encoding = null)
        {
            outcome = 0x00;
            trappedCharCount = 0;

            if (encoding == null)
            {
                encoding = Encoding.GetEncoding(28591);
            }


            ushort spacingTerminatorDuration = defaultSpacingTerminatorDuration;
            if (terminator != null)
            {
                evalTerminator = true;
                // A decoded spacing of 0 creates no spacing timer, so only the terminator or the
                // timeout can end the trap.
                spacingTerminatorDuration = GetSpacingFromBits((byte)(terminator[0] & 0xF0));

                // Rebuilds the little-endian value written by EncodeTerminator.
                minBytesBeforeTerminator = (short)(terminator[1] + (terminator[2] << 8));
                if (terminator.Length > 3)
                {
                    terminatorStr = encoding.GetString(terminator, 3, terminator.Length - 3);
                }
                else
                {
                    terminatorStr = "";
                }
            }
            else
            {
                evalTerminator = false;
            }

            // The timers of an earlier trap are disposed and dropped, so one still running cannot
            // end this trap and ProcessRX never re-arms a disposed one.
            if (tmrSpacing != null) tmrSpacing.Dispose();
            if (tmrTimeout != null) tmrTimeout.Dispose();
            tmrSpacing = null;
            tmrTimeout = null;

            if (spacingTerminatorDuration>0)
            {
                // A new timer is made on every SetTrap call. It is only armed once the first data
                // arrives in ProcessRX.
                tmrSpacing = new System.Timers.Timer(spacingTerminatorDuration);
                tmrSpacing.Elapsed += Timer_SpacingEvent;
                tmrSpacing.AutoReset = false;
            }

            this.timeout = timeout;

            // The capture starts empty at the slot the next chunk will fill, so data from earlier
            // traps is excluded.
            begIdx = trapIdx;
            endIdx = begIdx;
            captured[begIdx] = null;

            if (timeout > 0)
            {
                tmrTimeout = new System.Timers.Timer(timeout);
                tmrTimeout.Elapsed += Timer_TimeoutEvent;
                tmrTimeout.AutoReset = false;
                tmrTimeout.Enabled = true;
            }

            trapSet = true;
        }

        /// <summary>
        /// Joins the ring slots from begIdx to endIdx, wrapping past 255 when endIdx &lt; begIdx.
        /// It returns null once the trap has aborted.
        /// </summary>
        public String GetCaptured()
        {
            if (!IsAborted())
            {
                String tmpStr = captured[begIdx];

                if (endIdx > begIdx)
                {

                    for (int i = begIdx + 1; i <= endIdx; i++)
                    {
                        tmpStr += captured[i];
                    }    
                }
                else if (endIdx < begIdx)
                {
                    for (int i = begIdx + 1; i <= 255; i++)
                    {
                        tmpStr += captured[i];
                    }
                    for (int i = 0; i <= endIdx; i++)
                    {
                        tmpStr += captured[i];
                    }
                }

                return tmpStr;
            }
            return null;
        }

        public bool IsTriggered()
        {
            // Triggered means at least one success bit in the low nibble and no abort bit in the
            // high nibble.
            return (outcome & 0xF0) <= 0x00 && (outcome & 0x0F) > 0x00;
        }

        public bool IsAborted()
        {
            return (outcome & 0xF0) > 0x00;
        }

        public bool IsSet()
        {
            // Still set means no outcome bit has been recorded yet; callers poll this to wait for
            // the trap to finish.
            return ((outcome & 0xFF) == 0x00);
        }

        private void EvaluateTerminator()
        {
            if (trapSet && terminatorStr != null && !terminatorStr.Equals(""))
            {
                String temp = GetCaptured();

                if (temp != null && temp.Length > 0)
                {
                    // The match is tested anywhere in the captured text, not only at its end, and
                    // trappedCharCount also counts data that arrived while no trap was set.
                    if (trappedCharCount >= minBytesBeforeTerminator && temp.Contains(terminatorStr))
                    {
                        outcome = (byte)(outcome | OUTCOME_TriggeredTerminator);
                        trapSet = false;

                        if (tmrSpacing != null)
                        {
                            tmrSpacing.Enabled = false;
                        }
                        if (tmrTimeout != null)
                        {
                            tmrTimeout.Enabled = false;
                        }

                        // The references are dropped so that late ProcessRX calls or timer
                        // callbacks find no timer to restart.
                        tmrSpacing = null;
                        tmrTimeout = null;
                    }
                }
            }
        }

        /// <summary>
        /// Fires after a quiet gap of the spacing duration since the last chunk. It does not check
        /// trapSet, so it can add the spacing bit after a terminator match has already ended the
        /// trap. It is synchronized with ProcessRX and the timeout, so no outcome bit is lost.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void Timer_SpacingEvent(Object sender, ElapsedEventArgs e)
        {
            outcome = (byte)(outcome | OUTCOME_TriggeredSpacing);

            trapSet = false;

            if (tmrTimeout != null)
            {
                tmrTimeout.Enabled = false;
                tmrTimeout = null;
            }

            if (tmrSpacing != null)
            {
                tmrSpacing.Enabled = false;
                tmrSpacing = null;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void Timer_TimeoutEvent(Object sender, ElapsedEventArgs e)
        {
            if (trapSet)
            {
                // A trap that already triggered is not turned into a timeout abort.
                if ((outcome & 0x0F) == 0x00)
                {
                    outcome = (byte)(outcome | OUTCOME_AbortedTimeout);

                    trapSet = false;

                    Console.WriteLine("Timeout Event!");

                    if (tmrSpacing != null)
                    {
                        tmrSpacing.Enabled = false;
                    }

                    if (tmrTimeout != null)
                    {
                        tmrTimeout.Enabled = false;
                    }

                    tmrTimeout = null;
                    tmrSpacing = null;
                }
            }
        }

        public Int32 SeekTo(Int32 index, String subString)
        {
            String temp = GetCaptured();

            // The length is cast to UInt16, so captures longer than 65535 characters wrap the
            // length. A null capture after an abort throws here.
            UInt16 strLen = (UInt16)temp.Length;
            UInt16 subLen = (UInt16)subString.Length;

            if (index + subLen <= strLen)
            {
                while (!temp.Substring(index, subLen).Equals(subString))
                {
                    index++;

                    // The last possible start, index + subLen == strLen, is tested too.
                    if (index + subLen > strLen)
                    {
                        // indexOf will return -1 if subString isn't found.
                        index = -1;
                        return index;
                    }
                }

                // indexOf will return the first index of the desired subString
                return index;
            }

            return -1;
        }

        public String ExtractTo(Int32 index, String terminator)
        {
            String temp = GetCaptured();

            UInt16 termLen = (UInt16)terminator.Length;

            Int32 startIdx = index;

            // The loop tests every start up to the end of the capture; if the terminator is not
            // found, index ends past the last start and "" is returned.
            if (index + termLen <= temp.Length)
            {
                while (!temp.Substring(index, termLen).Equals(terminator))
                {
                    index++;
                    if (index + termLen > temp.Length)
                    {
                        break;
                    }
                }
            }

            if (index + termLen <= temp.Length)
            {
                // ExtractTo should not include the terminator 
                return temp.Substring(startIdx, index - startIdx);
            }
            return "";
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void ProcessRX(SerialPort port)
        {
            if (!lockRX)
            {
                lockRX = true;
                // One pass is planned; concurrent callers wait for this one and make their own.
                runAgain = 0x01;

                do
                {
                    if (port != null && port.IsOpen == true)
                    {
                        String newData = port.ReadExisting();
                        
                        if (newData.Length > 0)
                        {
                            // Counted even when no trap is set, so bytes received before SetTrap
                            // count toward minBytesBeforeTerminator.
                            trappedCharCount += (ushort)newData.Length;

                            if (trapSet)
                            {
                                captured[trapIdx] = newData;

                                endIdx = trapIdx;
                                // A byte index, so it wraps from 255 to 0 and forms the ring.
                                trapIdx++;

                                if (tmrSpacing != null)
                                {
                                    // Restarting the timer pushes the quiet-gap deadline forward
                                    // from the latest chunk.
                                    if (tmrSpacing.Enabled == true)
                                    {
                                        tmrSpacing.Stop();
                                        tmrSpacing.Start();
                                    }
                                    else
                                    {
                                        tmrSpacing.Enabled = true;
                                    }
                                }
                                
                                if (evalTerminator)
                                {
                                    EvaluateTerminator();
                                }
                            }

                            if (this.listener != null)
                            {
                                // The listener runs on its own thread so slow UI work cannot stall
                                // the capture; the order of delivery between chunks is therefore
                                // not guaranteed.
                                Thread freeCall = new Thread(() =>
                                {
                                    listener(newData);
                                });

                                freeCall.Start();
                            }
                        }
                    }

                    runAgain--;
                } while (runAgain > 0);

                lockRX = false;
            }
            else // We can't process a read because the system refuses to allow it
            {
                // So post a request for the someone waiting to process the RX.
                runAgain++;
            }            
        }

        /// <summary>
        /// The SerialPort event thread hands the work to a new thread and returns at once.
        /// </summary>
        private void DataCatcher_SerialRXEvent(object sender, SerialDataReceivedEventArgs e)
        {
            SerialPort port = (SerialPort)sender;

            if (port.IsOpen == true)
            {
                Thread freeCall = new Thread(() =>
                {
                    ProcessRX(port);
                });

                freeCall.Start();
            }
        }
    }
}
