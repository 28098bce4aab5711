/*
 * Keeps one PortHandle per serial port name in phs and brings that list in line with
 * SerialPort.GetPortNames when ports appear or vanish. PortAdded appends handles for new names and
 * can scan them; ScanPorts runs ScanPort on a worker thread, one port at a time. ScanPort opens
 * the port, pulses DTR, routes received data through a DataTrapper, runs the InitializeConnection
 * handshake, then calls ReadFactoryInfo and adds a menu item. The active device is the handle
 * whose menu item is checked, and a handle's position in phs is its menu index.
 * Open_SetGenericPort and CloseGenericPort open and close a port with caller settings and no
 * handshake.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using static NodeGatewayUtil.UICommands;

namespace NodeGatewayUtil
{
    public class ConnectionCollection : IDisposable
    {
        /// <summary>
        /// Handle list. The constructor gives each handle its loop index as menu index, and
        /// GetNewPorts gives each new one the count at the time it is added.
        /// </summary>
        public List<PortHandle> phs;

        String[] lastPortNames;

        /// <summary>
        /// Initial list capacity, the cap ScanPorts checks before each scan, and the search bound
        /// of GetActiveDeviceIdx.
        /// </summary>
        public byte maxConnections = 10;

        MainForm formRef;

        /// <summary>
        /// While true, PortAdded and PortRemoved call refreshPortGUI so the open port list shows
        /// the change at once.
        /// </summary>
        public volatile bool portListDropDownIsActive = false;

        /// <summary>
        /// When true, PortAdded scans every port name it has just found.
        /// </summary>
        public bool scanNewPorts = false;

        RefreshPortGUI refreshPortGUI;

        /// <summary>
        /// Every name gets a handle that starts unconnected and free to attempt; the menu index is
        /// the name's position in portNames.
        /// </summary>
        public ConnectionCollection(MainForm mainForm, String[] portNames)
        {
            formRef = mainForm;

            refreshPortGUI = new RefreshPortGUI(mainForm.RefreshPMI);

            phs = new List<PortHandle>(maxConnections);

            for (int i = 0; i < portNames.Length; i++)
            {
                // Each handle is given its own RefreshPortGUI delegate, all bound to the form's
                // RefreshPMI.
                phs.Add(new PortHandle((byte)i, portNames[i], new EventHandler(formRef.PortMenuItem_CheckedChanged), new EventHandler(formRef.PortMenuItem_Click), new RefreshPortGUI(mainForm.RefreshPMI)));
            }

            lastPortNames = portNames;
        }

        public void Remove(byte index)
        {
            // The handle stays in phs; with avoidPort false it is left marked free to attempt a
            // connection again.
            phs[index].Disconnect(false);
        }

        /// <summary>
        /// Generic connections count too, since only the connected bit is tested.
        /// </summary>
        public byte GetConnectedCount()
        {
            byte connectedCount = 0;
            for (int i = 0; i < phs.Count; i++)
            {
                if (phs[i].IsConnected())
                {
                    connectedCount++;
                }
            }

            return connectedCount;
        }

        /// <summary>
        /// GetNewPorts must run first because it also appends the new handles, which ScanPort later
        /// finds by name. The caller is blocked until every scan has finished, because ScanPorts
        /// waits for each worker.
        /// </summary>
        public void PortAdded()
        {
            String[] newPorts = GetNewPorts();

            if (portListDropDownIsActive == true)
            {
                refreshPortGUI();
            }

            if (scanNewPorts == true)
            {
                ScanPorts(newPorts);
            }
            
        }

        /// <summary>
        /// The removed names and the active index are both read before any handle is removed.
        /// RemoveConnection can then be told whether the handle going away was the checked one.
        /// </summary>
        public void PortRemoved()
        {
            String[] removedPorts = GetRemovedPorts();

            sbyte activeIndex = GetActiveDeviceIdx();

            // Walked from the end, so RemoveAt shifts only handles already checked and the active
            // index read above still names the same handle.
            for (sbyte i = (sbyte)(phs.Count - 1); i >= 0; i--)
            {
                for (Byte j = 0; j < removedPorts.Length; j++)
                {
                    // Once a match has removed phs[i], the remaining removed names are still
                    // compared at i. If i was the last index, Count now equals i and this check
                    // skips them.
                    if (phs.Count > i)
                    {
                        if (phs[i] != null)
                        {
                            if (phs[i].GetPort().PortName.Equals(removedPorts[j]))
                            {
                                // The count passed is the one before RemoveAt runs.
                                formRef.RemoveConnection(phs[i].pmi, phs.Count, (activeIndex == i));
                                phs[i].Disconnect(false);
                                phs.RemoveAt(i);
                            }
                        }
                    }
                }
            }

            if (portListDropDownIsActive == true)
            {
                refreshPortGUI();
            }
        }

        /// <summary>
        /// Returns the first handle, among at most maxConnections, whose menu item is checked, or
        /// -1 when none is. The signed byte type is what allows -1.
        /// </summary>
        public sbyte GetActiveDeviceIdx()
        {
            for (sbyte i = 0; i < maxConnections; i++)
            {
                if (phs.Count > i)
                {
                    if (phs[i] != null)
                    {
                        PortMenuItem pmi = phs[i].pmi;

                        if (pmi != null)
                        {
                            if (pmi.Checked == true)
                            {
                                return i;
                            }
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns null when no menu item is checked.
        /// </summary>
        public PortHandle GetActivePortHandle()
        {
            sbyte activeIndex = GetActiveDeviceIdx();

            if (activeIndex >= 0)
            {
                return phs[activeIndex];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns names the system reports that no handle holds yet, and appends a handle for each
        /// of them, so a second call with no change returns an empty array. For example, with the
        /// system reporting COM1, COM3 and COM4 and phs holding COM3, COM3 is removed at i = 1 and
        /// i steps back to 0, so COM4, which shifted into slot 1, is still checked. The result is
        /// COM1 and COM4.
        /// </summary>
        public String[] GetNewPorts()
        {
            ArrayList newPorts = new ArrayList(SerialPort.GetPortNames());

            for (int i = 0; i < newPorts.Count; i++)
            {
                for (int j = 0; j < phs.Count; j++)
                {
                    if (phs[j].GetName().Equals(newPorts[i]))
                    {
                        newPorts.RemoveAt(i);
                        i--;
                        break;
                    }
                }
            }

            for (int i = 0; i < newPorts.Count; i++)
            {
                // The menu index is the handle's position in phs.
                phs.Add(new PortHandle((Byte)phs.Count, (String)newPorts[i], new EventHandler(formRef.PortMenuItem_CheckedChanged), new EventHandler(formRef.PortMenuItem_Click), new RefreshPortGUI(formRef.RefreshPMI)));
            }

            return (String[])newPorts.ToArray(typeof(String));
        }

        /// <summary>
        /// Lists the names of handles missing from the current system list; phs itself is left
        /// unchanged.
        /// </summary>
        public String[] GetRemovedPorts()
        {
            ArrayList removedPorts = new ArrayList();

            String[] collectedPorts = SerialPort.GetPortNames();

            for (int i = 0; i < phs.Count; i++)
            {
                bool found = false;
                for (int j = 0; j < collectedPorts.Length; j++)
                {
                    if (collectedPorts[j].Equals(phs[i].GetName()))
                    {
                        found = true;
                    }
                }

                if (found == false)
                {
                    removedPorts.Add(phs[i].GetName());
                }
            }

            return (String[])removedPorts.ToArray(typeof(String));
        }

        /// <summary>
        /// Lists the names of handles whose connected bit is clear, including those marked not free
        /// to attempt.
        /// </summary>
        public String[] GetUnconnectedPorts()
        {
            ArrayList unconnectedPorts = new ArrayList();

            foreach (PortHandle ph in phs)
            {
                if (ph.IsConnected() == false)
                {
                    unconnectedPorts.Add(ph.GetName());
                }
            }

            return (String[])unconnectedPorts.ToArray(typeof(String));
        }

        /// <summary>
        /// While one ScanPorts call is running, another call returns at once and does not scan its
        /// ports.
        /// </summary>
        public bool scanBusy = false;

        /// <summary>
        /// The calling thread polls every 50 ms until each worker ends, so the ports are probed
        /// strictly one after another.
        /// </summary>
        public void ScanPorts(String[] portStrings)
        {
            if (scanBusy == false)
            {
                scanBusy = true;
                foreach (String portStr in portStrings)
                {
                    // The count includes every handle in phs, connected or not, and the new
                    // handles GetNewPorts has already appended.
                    if (phs.Count < maxConnections)
                    {
                        formRef.SetProgressBar("Scanning port " + portStr, 5);
                        Thread freeCall = new Thread(() =>
                        {
                            ScanPort(portStr);
                        });

                        freeCall.Start();

                        while (freeCall.IsAlive)
                        {
                            Thread.Sleep(50);
                        }
                    }
                }

                scanBusy = false;
            }
        }

        /// <summary>
        /// Single-character pattern that the first trap in InitializeConnection waits for.
        /// </summary>
        private static readonly String SOH = Char.ToString('\x01');

        /// <summary>
        /// Waits up to 2500 ms for an SOH, then writes a five-byte command ending in CR. Its fourth
        /// byte is 'F' when factoryAuthorized is true and Globals.verUI when it is false. It then
        /// waits up to 1000 ms for a reply ending in CR after at least 2 characters. An ACK first
        /// character returns the second character. Silence, a timeout, a missing SOH, a NAK or any
        /// other reply returns '\0'; only the NAK case also shows a message.
        /// </summary>
        public char InitializeConnection(PortHandle ph, bool factoryAuthorized)
        {
            char result = '\0';

            SerialPort port = ph.GetPort();
            DataTrapper dataTrapper = ph.dataTrapper;

            // Set up detector for single SOH (\x01) char with spacing termination of 500ms and a 2500ms max delay.
            dataTrapper.SetTrap(DataTrapper.EncodeTerminator(500, 0, SOH, null), 2500, null);

            
            // IsSet stays true only while outcome is zero, so a match, 500 ms of quiet after data
            // or the timeout ends this wait.
            while (dataTrapper.IsSet())
            {
                Thread.Sleep(20);
            }

            formRef.SetProgressBar(null, 20);

            if (dataTrapper.IsTriggered() == true)
            {
                String str = dataTrapper.GetCaptured();

                if (str != null && str.Length > 0 && str.Contains('\x01'))
                {
                    byte[] writeData = { 0x1B, 0x55, 0x49, 0x00, (byte)PktControl.CR };
                    
                    if (factoryAuthorized == true)
                    {
                        writeData[3] = 0x46; // F
                    }
                    else
                    {
                        writeData[3] = Globals.verUI;
                    }

                    port.Write(writeData, 0, writeData.Length);

                    formRef.SetProgressBar(null, 35);

                    // Set up a detector for reply (\x06 verUI? \r) - spacing termination of 500, timeout of 1000ms.
                    dataTrapper.SetTrap(DataTrapper.EncodeTerminator(500, 2, "\r", null), 1000, null);

                    while (dataTrapper.IsSet())
                    {
                        Thread.Sleep(20);
                    }

                    if (dataTrapper.IsTriggered() == true)
                    {
                        str = dataTrapper.GetCaptured();

                        if (str != null && str.Length > 0)
                        {
                            // The port decodes with code page 28591, so each received byte is one
                            // char and compares directly with the control value.
                            if (str[0] == (byte)PktControl.ACK)
                            {
                                formRef.SetProgressBar(null, 45 );
                                return str[1];
                            }
                            else if (str[0] == (byte)PktControl.NAK)
                            {
                                MessageBox.Show("This version of interface software (version " + ((char)Globals.verUI)+") is incompatible with the device on " + port.PortName + 
                                    ".  Please use version " + str[1] + " or higher)!");
                            }
                        }

                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Finds the handle by name and leaves a connected one alone. While probing, the port is
        /// opened at 57600 baud, 8N1, and marked connected but not linked. A failure to open calls
        /// Disconnect(true), which marks the port not free to attempt. A failed handshake or
        /// factory read calls Disconnect(false) instead.
        /// </summary>
        private void ScanPort(String portStr)
        {
            int idx = 0;
            for (idx = 0; idx < phs.Count; idx++)
            {
                if (phs[idx].GetName().Equals(portStr))
                {
                    break;
                }
            }

            PortHandle ph = phs[idx];
            SerialPort port = null;

            // Don't interfere with an already connected port!
            if (!ph.IsConnected())
            {
                // make an attempt
                bool triggerFail = true;
                try
                {
                    ph.SetPort(57600, Parity.None, 8, StopBits.One);

                    port = ph.GetPort();
                    port.Open();

                    ph.SetDetails(true, false);
                    formRef.RefreshPMI();

                    // Stops the stream's finalizer from running; Disconnect re-registers it just
                    // before closing the port.
                    GC.SuppressFinalize(port.BaseStream);

                    // DTR is raised for about 20 ms before the handshake begins.
                    port.DtrEnable = true;

                    Thread.Sleep(20);
                    port.DtrEnable = false;

                    formRef.SetProgressBar(null, 5);
                    triggerFail = false;
                }
                catch (Exception)
                {
                    ph.Disconnect(true);
                }

                if (triggerFail == false)
                {
                    // A fresh trapper becomes the receive handler, and it forwards every chunk to
                    // the form's IncomingData.
                    ph.dataTrapper = new DataTrapper();

                    ph.SetDataRXHandler(ph.dataTrapper.GetEventHandler());
                    ph.dataTrapper.AddListener(new DataTrapper.IncomingData(formRef.IncomingData));

                    formRef.SetProgressBar(null, 15);

                    if (InitializeConnection(ph, formRef.factoryAuthorized) != '\0')
                    {
                        Console.WriteLine("SUCCESS!");
                        // Connected and linked, flags 0x03.
                        ph.SetDetails(true, true);
                        formRef.SetProgressBar(null, 95);

                        if (ReadFactoryInfo(ph) == true)
                        {
                            FactoryInfo fi = ph.GetFactoryInfo();

                            Thread.Sleep(100);

                            // ScanPort runs on a worker thread, so the menu item is changed on the
                            // form's UI thread.
                            formRef.Invoke((MethodInvoker)(() =>
                            {
                                formRef.Set_NO_CONNECTIONS_Visibility(false);

                                // Text is model, serial number and port name; the item is
                                // checkable, connected and not generic.
                                ph.SetPortMenuItem((byte)idx, fi.model + " " + fi.sernum + " (" + port.PortName + ")", true, true, false);
                            }));

                            formRef.AddPMI(ph.pmi, idx);

                            formRef.SetProgressBar("", 0);
                        }
                        else
                        {
                            ph.Disconnect(false);
                        }
                    }
                    else
                    {
                        Console.WriteLine("FAILURE!");
                        ph.Disconnect(false);
                    }

                    formRef.SetProgressBar("", 0);
                }
                else
                {
                    formRef.SetProgressBar("", 0);
                }
            }
        }

        /// <summary>
        /// Applies the settings to the first handle named ps.portname. If the port is not yet open
        /// it is opened and given a DataTrapper, with no trap set, that forwards data to the form.
        /// If opening fails, the method returns with the menu unchanged. A handle that is already
        /// connected keeps its trapper, and the new settings are applied to the open port.
        /// </summary>
        public void Open_SetGenericPort(PortSettings ps)
        {
            for (int i = 0; i < phs.Count; i++)
            {
                PortHandle ph = phs[i];
                if (ph.GetName().Equals(ps.portname))
                {
                    ph.SetPort(ps.baudrate, ps.parity, ps.databits, ps.stopbits);

                    SerialPort port = ph.GetPort();

                    if (!ph.IsConnected())
                    {
                        bool portOpenFailure = false;
                        try
                        {
                            port.Open();

                        }
                        catch (Exception ex)
                        {
                            portOpenFailure = true;
                            Console.WriteLine("Error attempting to open port: " + ex.ToString());
                        }

                        if (portOpenFailure)
                        {
                            break;
                        }

                        ph.dataTrapper = new DataTrapper();

                        ph.SetDataRXHandler(ph.dataTrapper.GetEventHandler());
                        ph.dataTrapper.AddListener(new DataTrapper.IncomingData(formRef.IncomingData));

                        // Marked connected but not linked: a generic connection.
                        ph.SetDetails(true, false);
                    }
                    // Setting Checked raises the form's CheckedChanged handler for this item.
                    ph.pmi.connected = true;
                    ph.pmi.CheckOnClick = true;
                    ph.pmi.Checked = true;

                    formRef.RefreshPMI();

                    GC.SuppressFinalize(port.BaseStream);
                    break;
                }
            }
        }

        /// <summary>
        /// Only the first handle with a matching name is considered. It is closed only when its
        /// flags are exactly 0x01, so a linked device on that port stays open.
        /// </summary>
        public void CloseGenericPort(String portname)
        {
            for (int i = 0; i < phs.Count; i++)
            {
                PortHandle ph = phs[i];

                if (ph.GetName().Equals(portname))
                {
                    if (ph.IsConnected() && ph.IsGenericConnection())
                    {
                        ph.Disconnect(false);
                    }
                    break;
                }
            }
        }

        public void Dispose()
        {
            
        }

        ~ConnectionCollection()
        {
           
        }
    }
}
