/*
 * A ToolStripMenuItem that carries its position index, connected and generic flags, and the click
 * and check-changed handlers it was given. It can attach or detach each handler. The Set methods
 * remove a handler before adding it, so it is subscribed exactly once.
 */
using System;
using System.Windows.Forms;

namespace NodeGatewayUtil
{
    public class PortMenuItem : ToolStripMenuItem
    {
        public Byte index;

        private EventHandler checkChangedEventHandler, clickEventHandler;

        public bool connected;
        /// <summary>
        /// Items start generic until SetPortMenuItem says otherwise.
        /// </summary>
        public bool generic = true;

        public PortMenuItem(EventHandler click, EventHandler checkChanged) //Handle event
        {
            checkChangedEventHandler = checkChanged;
            clickEventHandler = click;

            SetCheckedChangedEventHandler();
            SetClickEventHandler();
        }

        public void ClearCheckChangedEventHandler()
        {
            if (checkChangedEventHandler != null)
            {
                this.CheckedChanged -= checkChangedEventHandler;
            }
        }

        public void ClearClickEventHandler()
        {
            if (clickEventHandler != null)
            {
                this.Click -= clickEventHandler;
            }
        }

        public void SetCheckedChangedEventHandler()
        {
            this.CheckedChanged -= checkChangedEventHandler;
            this.CheckedChanged += checkChangedEventHandler;
        }

        public void SetClickEventHandler()
        {
            this.Click -= clickEventHandler;
            this.Click += clickEventHandler;
        }

    }
}
