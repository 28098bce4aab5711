/*
 * Declares three delegate signatures: close by port name, open by PortSettings, refresh.
 */
namespace NodeGatewayUtil
{
    using System.Windows.Forms;

    public delegate void CloseGenericPort(string portname);

    public delegate void OpenGenericPort(PortSettings ps);

    public delegate void RefreshPortGUI();
}
