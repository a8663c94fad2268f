// Stand-ins for the Google Play Games plugin's types that its first-commit files name: declared, and no
// more, since nothing calls their members.
namespace GooglePlayGames.BasicApi
{
	public enum CommonStatusCodes { }

	public enum ResponseStatus { }

	public class PlayerStats { }
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration { }
}
