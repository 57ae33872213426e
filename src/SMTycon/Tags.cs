/*
 * Shares the "Item" tag text through one static field.
 */
namespace SMTycon
{
	public class Tags {
		public static string ITEM = "Item";
	
	}
}
