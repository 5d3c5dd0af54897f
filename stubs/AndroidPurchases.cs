// Stand-in for the AndroidPurchases billing plugin. The store it stands for holds no purchases, so Load
// finds nothing owned and the game stays unpaid.
public static class AndroidPurchases {

	// Set once the purchases have been asked for.
	public static bool loaded;

	public static void Load () { loaded = true; }
}
