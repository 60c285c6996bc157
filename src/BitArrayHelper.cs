/*
 * Counts the set bits in a BitArray by visiting every element and adding one for each true value,
 * so an empty array yields 0.
 */
using System.Collections;

public static class BitArrayHelper {
    public static int GetValidCount(this BitArray data) {
        int validCount = 0;
        foreach(bool item in data) {
            if (item) {
                validCount++;
            }
        }

        return validCount;
    }
}
