/*
 * Rewrites data in place and returns the same array; key needs at least three bytes.
 */
using System;

internal static class ByteCipher {
    public static Byte[] ApplyKeystream(Byte[] key, Byte[] data) {
        Byte salt = key[1];
        Int32 length = data.Length;
        // Because + binds tighter than ^, this is (length + 11) ^ (key[1] + 7).
        Byte previous = (Byte) (length + 11 ^ salt + 7);
        UInt32 state = (UInt32) (key[0] | (UInt32) key[2] << 8) + (UInt32) previous * 8;
        UInt16 stream = 0;

        for (Int32 index = 0; index < length; index++) {
            // One state step serves two bytes: the low byte at the even index, the high byte at
            // the following index.
            if ((index & 1) == 0) {
                state = state * 214013 + 2531011;
                stream = (UInt16) (state >> 16);
            }

            Byte streamByte = (Byte) stream;
            stream >>= 8;

            Byte current = data[index];
            data[index] = (Byte) (current ^ salt ^ previous + 3 ^ streamByte);
            previous = current;
        }

        return data;
    }
}
