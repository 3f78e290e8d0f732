/*
 * Constants for the expected FMOD version number and the native library name.
 */
namespace FMOD
{
    public class VERSION
    {
        public const int    number    = 0x00042006;
        public const string dll       = "fmodex";
    }
}
