namespace Thrustr
{
	/// <summary>
	/// Menu sounds, as SoundNames indexes, and menu button graphics, as AssetList indexes.
	/// </summary>
	public enum SE
	{
		SWITCH_BINARY = (int)SoundSystem.SoundNames.MENU_Forward,
		IT_UNLOCKED = (int)SoundSystem.SoundNames.MENU_Victory,
		QUIT01 = 88,
		RESTART01 = 143
	}
}
