/*
 * An empty generic class whose type argument must be a reference type.
 */
namespace ClientSDK.Gamepass {

	public class ProviderEntry<TFriendData> where TFriendData : class {
	}

}
