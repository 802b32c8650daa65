/*
 * Strategy choices for deflate compression: default, filtered, or Huffman coding only.
 */
namespace EVRILIX.Zip.Zip.Compression
{
    public enum DeflateStrategy
    {
        Default = 0,
        Filtered = 1,
        HuffmanOnly = 2
    }
}
