/*
 * Byte-backed kinds of sync SQL line whose explicit values do not follow declaration order.
 */
namespace obsario.Sync
{
	public enum SqlLineType : byte
	{
		CreateIdentifier = 1,
		DropIdentifiers = 127,
		CreateData = 50,
		DropData = 10,
	}
}
