namespace NodeGatewayUtil
{
    /// <summary>
    /// Values shared by the whole program.
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// Version character of this interface software, sent in the handshake (ESC 'U' 'I'
        /// verUI CR). A device that needs a later version answers NAK and its lowest one.
        /// </summary>
        public const byte verUI = (byte)'B';
    }
}
