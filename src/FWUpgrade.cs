/*
 * Declares two delegate signatures: one takes a text string, one a byte index.
 */
namespace NodeGatewayUtil
{
    delegate void TextParam(string text);
    delegate void ByteParam(byte index);
}
