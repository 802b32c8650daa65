/*
 * Flag bits of a zip entry's general-purpose flag field; Method spans two bits.
 */
using System;

namespace EVRILIX.Zip.Zip
{
	[Flags]
	internal enum GeneralBitFlags
	{
		Encrypted = 0x0001,
		Method = 0x0006,
		Descriptor = 0x0008,
		Reserved = 0x0010,
		Patched = 0x0020,
		StrongEncryption = 0x0040,
		EnhancedCompress = 0x1000,
		HeaderMasked = 0x2000
	}
}
