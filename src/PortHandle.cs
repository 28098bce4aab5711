/*
 * Wraps one SerialPort together with its menu item, an optional DataTrapper and a flag byte. Bit 0
 * of the flags means connected. Bit 1 means a linked device while connected and free to attempt a
 * connection while not. SetDetails writes the flags, and IsConnected, GetMoreDetails and
 * IsGenericConnection read them. Disconnect unhooks the trapper, resets the menu item to the bare
 * port name, clears the factory info, closes and disposes the port and releases the trapper.
 * Dispose closes the port and clears all flags.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using static NodeGatewayUtil.UICommands;

namespace NodeGatewayUtil
{
    public class PortHandle : IDisposable
    {
        /// <summary>
        /// Holds only 0x00 to 0x03, each written by SetDetails.
        /// </summary>
        byte flags = 0x00;

        SerialPort port;

        public PortMenuItem pmi = null;
        public DataTrapper dataTrapper = null;

        /// <summary>
        /// Kept so that SetPortMenuItem can build the menu item and bind these handlers again
        /// later.
        /// </summary>
        private EventHandler checkChangedPMI_EH, clickPMI_EH;

        UICommands.FactoryInfo factoryInfo;

        RefreshPortGUI refreshPortGUI;

        /// <summary>
        /// A new handle starts unconnected and free to attempt, flags 0x02, with an unchecked,
        /// generic menu item that shows the port name.
        /// </summary>
        public PortHandle(Byte index, String portName, EventHandler checkChangedPMI, EventHandler clickPMI, RefreshPortGUI refreshPMI)
        {
            refreshPortGUI = refreshPMI;
            // set both events... 

            checkChangedPMI_EH = checkChangedPMI;
            clickPMI_EH = clickPMI;

            port = new SerialPort();

            // Code page 28591 maps every byte to exactly one char, so binary replies can be read
            // as strings.
            port.Encoding = Encoding.GetEncoding(28591);
            port.PortName = portName;

            SetDetails(false, true);
            SetPortMenuItem(index, portName, false, false, true);
        }

        ~PortHandle()
        {
            // An exception on the finalizer thread would end the process, so a port that fails to
            // close here (its device was unplugged) is left to the system.
            try
            {
                Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each call adds one more subscription; Disconnect removes only the trapper's handler.
        /// </summary>
        public void SetDataRXHandler(SerialDataReceivedEventHandler dataRX)
        {
            port.DataReceived += dataRX;

            // Mono's SerialPort never raises DataReceived, so under Mono a background thread polls
            // the open port and calls the same handler while bytes wait. It ends when the port
            // closes.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // The poll thread keeps using the port object it started with, even if the field
                // changes.
                SerialPort polled = port;
                Thread pollRX = new Thread(() =>
                {
                    try
                    {
                        while (polled.IsOpen)
                        {
                            if (polled.BytesToRead > 0)
                            {
                                // The event args are null; the trapper's handler reads only the
                                // sender.
                                dataRX(polled, null);
                            }
                            Thread.Sleep(20);
                        }
                    }
                    catch (Exception)
                    {
                        // The port closed under the poll.
                    }
                });
                // As a background thread it does not keep the process alive.
                pollRX.IsBackground = true;
                pollRX.Start();
            }
        }

        public String GetName()
        {
            return port.PortName;
        }

        /// <summary>
        /// (true, true) gives 0x03, linked; (true, false) gives 0x01, generic; (false, true) gives
        /// 0x02, free to attempt; (false, false) gives 0x00.
        /// </summary>
        public void SetDetails(bool isConnected, bool isLinkedDevice_isFreeToAttemptConnection)
        {
            if (isConnected)
            {
                if (isLinkedDevice_isFreeToAttemptConnection)
                {
                    flags = 0x03;
                }
                else
                {
                    flags = 0x01;
                }
            }
            else
            {
               if (isLinkedDevice_isFreeToAttemptConnection)
                {
                    flags = 0x02;
                }
                else
                {
                    flags = 0x00;
                }
            }
        }

        /// <summary>
        /// Copies each listed field into a new object, so later changes to the caller's object do
        /// not reach this handle.
        /// </summary>
        public void SetFactoryInfo(FactoryInfo facInfo)
        {
            factoryInfo = new UICommands.FactoryInfo();
            factoryInfo.flavor = facInfo.flavor;
            factoryInfo.mfgDate = facInfo.mfgDate;
            factoryInfo.model = facInfo.model;
            factoryInfo.optsRadio = facInfo.optsRadio;
            factoryInfo.sernum = facInfo.sernum;
            factoryInfo.verFW_bld = facInfo.verFW_bld;
            factoryInfo.verFW_maj = facInfo.verFW_maj;
            factoryInfo.verFW_min = facInfo.verFW_min;
            factoryInfo.verHW = facInfo.verHW;
            factoryInfo.verUI = facInfo.verUI;
        }

        public FactoryInfo GetFactoryInfo()
        {
            return factoryInfo;
        }

        public bool IsConnected()
        {
            return (flags & 0x01) == 0x01;
        }

        /// <summary>
        /// Returns 0x02 or 0, not a bool.
        /// </summary>
        public Byte GetMoreDetails()
        {
            return (byte)(flags & 0x02);
        }

        public bool IsGenericConnection()
        {
            return flags == 0x01;
        }

        /// <summary>
        /// An invalid value shows a message box instead of throwing, and any setting applied before
        /// it stays in effect.
        /// </summary>
        public void SetPort(int baudrate, Parity parity, Byte databits, StopBits stopbits)
        {
            try
            {
                port.BaudRate = baudrate;
                port.Parity = parity;
                port.DataBits = databits;
                port.StopBits = stopbits;
                port.Handshake = Handshake.None;

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error attempting to set port: " + ex.ToString());
            }

        }

        /// <summary>
        /// Unlike SetPort, these single setters let exceptions reach the caller.
        /// </summary>
        public void SetBaud(int baudrate)
        {
            port.BaudRate = baudrate;
        }

        public void SetParity(Parity parity)
        {
            port.Parity = parity;
        }

        public void SetDatabits(Byte databits)
        {
            port.DataBits = databits;
        }

        public void SetStopbits(StopBits stopbits)
        {
            port.StopBits = stopbits;
        }

        public SerialPort GetPort()
        {
            return port;
        }

        /// <summary>
        /// The item is created only once. Re-binding the handlers removes them before adding them,
        /// so repeated calls never attach a second copy.
        /// </summary>
        public void SetPortMenuItem(Byte index, String text, bool checkable, bool connected, bool generic)
        {
            if (pmi == null)
            {
                pmi = new PortMenuItem(clickPMI_EH, checkChangedPMI_EH);
            }

            pmi.index = index;
            pmi.Name = "mnuItmPORT" + index;
            pmi.Text = text;
            pmi.CheckOnClick = checkable;
            pmi.connected = connected;
            pmi.generic = generic;

            pmi.SetCheckedChangedEventHandler();
            pmi.SetClickEventHandler();
        }

        /// <summary>
        /// GetEventHandler returns a new delegate each time. It still unsubscribes, because
        /// delegate equality compares target and method. With avoidPort true, the flags become 0x00
        /// instead of 0x02.
        /// </summary>
        public void Disconnect(bool avoidPort)
        {
            if (port != null)
            {
                if (dataTrapper != null)
                {
                    port.DataReceived -= dataTrapper.GetEventHandler();
                }

                SetDetails(false, !avoidPort);
                SetPortMenuItem(this.pmi.index, port.PortName, false, false, true);

                // Cleared before the uncheck, whose exclusivity pass reads it to fill the form.
                factoryInfo = null;
                pmi.connected = false;
                pmi.Checked = false;
            }

            try
            {
                if (port.IsOpen)
                {
                    GC.KeepAlive(port.BaseStream);
                    // Reverses the SuppressFinalize done when the port was opened.
                    GC.ReRegisterForFinalize(port.BaseStream);
                    port.Close();
                }

                port.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error disconnecting device!: " + ex.ToString());
            }
            finally
            {
                // Released even when closing the port failed.
                if (dataTrapper != null)
                {
                    dataTrapper.Dispose();
                    dataTrapper = null;
                }
            }
        }

        /// <summary>
        /// Close is retried every 50 ms until the port reports it is no longer open.
        /// </summary>
        public void Dispose()
        {
            if (port != null)
            {
                while (port.IsOpen)
                {
                    port.Close();
                    Thread.Sleep(50);
                }
                port.Dispose();
            }

            if (dataTrapper != null)
            {
                dataTrapper.Dispose();
                dataTrapper = null;
            }

            flags = 0x00;
        }
    }
}
