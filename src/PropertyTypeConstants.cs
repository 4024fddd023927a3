/*
 * Integer codes written under PropertyType in each mapping element to mark a property as step,
 * local, file global or station global.
 */
namespace NationalInstruments.TestStand.PropertyLoader.DorraVia
{
    internal static class PropertyTypeConstants
    {
        public const int Step = 0;

        public const int Local = 1;

        public const int FileGlobal = 2;

        public const int StationGlobal = 3;
        public const int Other = 4;

        public const int _PropertyLoaderForceSizeToFourBytes = -1;
    }
}
