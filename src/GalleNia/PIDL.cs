namespace GalleNia
{
	// A fully qualified item identifier list (PIDL) of a shell folder, as the controls pass it: its address in the native heap.
	public class PIDL
	{
		/// <summary>
		/// Stored exactly as passed; this class neither copies nor frees the list.
		/// </summary>
		public int lpi;
		public PIDL(int lpi)
		{
			this.lpi = lpi;
		}
	}
}
