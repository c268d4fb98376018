/*
 * Names the app's four pages as string keys, each equal to its own constant's name.
 */
namespace Lorvenor.Comfort
{
	public static class AppPages
	{
		public const string MainPage = nameof(MainPage);
		public const string RoomControlPage = nameof(RoomControlPage);
		public const string AvailableRoomsPage = nameof(AvailableRoomsPage);
		public const string LogPage = nameof(LogPage);
	}
}
