// Stand-in for the AppCCloud SDK (an ad, analytics and purchase service, not rebuilt here). Purchase keeps
// item counts in memory, shared by every instance as the service's account would be; the store answers
// unpaid, and only a test's own call may make it answer paid.
using System.Collections.Generic;

public class AppCCloud
{
	public enum API { Analytics, Purchase, Notice }

	public readonly Items Purchase = new Items();

	public AppCCloud SetMK_iOS(string mediaKey) { return this; }
	public AppCCloud On(API api) { return this; }
	public AppCCloud Start() { return this; }

	public class Items
	{
		static readonly Dictionary<string, int> counts = new Dictionary<string, int>();
		internal static bool storePays;

		public int GetItemCount(string itemId) { return counts.TryGetValue(itemId, out int count) ? count : 0; }
		public void AddItemCount(string itemId, int count) { counts[itemId] = GetItemCount(itemId) + count; }

		/// <summary>Asks the store for the items; they are added only when it answers paid.</summary>
		public bool Buy(string itemId, int count)
		{
			if (storePays) AddItemCount(itemId, count);
			return storePays;
		}

		/// <summary>For a test only: the store's answer, and an empty account.</summary>
		public static void TestReset(bool paid)
		{
			storePays = paid;
			counts.Clear();
		}
	}
}
