/*
 * Holds the reboot behaviour of eight digital outputs and converts it to and from a nine-byte
 * record: a leading version byte, then one byte for each output. The constructor's SetDefaults
 * must size the array before Parse fills it.
 */
using GalroRa.WRTUDevice.Constants;

using System.Collections.Generic;

namespace GalroRa.WRTUDevice.Configuration
{
    public class DigitalOutputsStateConfig
    {
        public const int DO_BOR_COUNT = 8;

        public DOBehaviorOnReboot[] DOBehaviorOnReboot;

        public DigitalOutputsStateConfig()
        {
            SetDefaults();
        }

        public void SetDefaults()
        {
            // Replaces the array with eight default-valued slots.
            DOBehaviorOnReboot = new DOBehaviorOnReboot[DO_BOR_COUNT];
        }

        public void Parse(byte[] RawData, int Offset, int firmwareVersion)
        {
            int idx = Offset;
            byte Version = RawData[idx++];
            // Fills the existing array in place, so it needs at least eight slots. Each raw byte
            // is cast as it is, with no range check.
            for (int i = 0; i < DO_BOR_COUNT; ++i)
            {
                DOBehaviorOnReboot[i] = (DOBehaviorOnReboot)RawData[idx++];
            }
        }

        public byte[] ToArray(int firmwareVersion)
        {
            // OpCode
            List<byte> dest = new List<byte>
            {
                1
            };
            // Throws if the public array has been replaced with one shorter than eight.
            for (int i = 0; i < DO_BOR_COUNT; ++i)
            {
                dest.Add((byte)DOBehaviorOnReboot[i]);
            }
            return dest.ToArray();
        }
    }
}
