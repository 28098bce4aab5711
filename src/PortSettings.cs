using System.IO.Ports;

namespace NodeGatewayUtil
{
    /// <summary>
    /// Settings chosen in the port manager form for opening a generic port.
    /// </summary>
    public class PortSettings
    {
        public string portname;
        public int baudrate;
        public Parity parity;
        public byte databits;
        public StopBits stopbits;
    }
}
