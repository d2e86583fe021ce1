namespace App.Compression {
	/// <summary>
	/// The type of DeflateOutputStream.defaultState, which nothing reads; it holds no state.
	/// </summary>
	internal class f {
	}
}
