/*
 * Abstract base declaring Correct and Twist, each given a byte buffer and length.
 */
namespace DorbeRia
{
    public abstract class PacketTwister
    {
        public PacketTwister()
        {
        }

        public abstract void Correct(byte[] data, int length);
        public abstract void Twist(byte[] data, int length);
    }
}
