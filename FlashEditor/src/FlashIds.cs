namespace BeldeFen.Das.FlashEditor
{
	/// <summary>
	/// Flash manufacturer id meaning no manufacturer has been set (the catalogue's entry 0).
	/// </summary>
	public static class FlashManufacturerId
	{
		public const int None = 0;
	}

	/// <summary>
	/// Flash device id meaning no flash device type has been set (the catalogue's entry 0).
	/// </summary>
	public static class FlashDeviceId
	{
		public const int None = 0;
	}
}
