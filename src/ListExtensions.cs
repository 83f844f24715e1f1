using System;
using System.Collections.Generic;

namespace PowerGrid
{
    /// <summary>
    /// Shuffle for the player order and the plant decks.
    /// </summary>
    public static class ListExtensions
    {
        private static Random random = new Random();

        /// <summary>
        /// Puts the list in a random order in place (Fisher-Yates).
        /// </summary>
        public static void Shuffle<T>(this List<T> list)
        {
            for (int i = list.Count - 1; i > 0; i--)
            {
                int j = random.Next(i + 1);
                T temp = list[i];
                list[i] = list[j];
                list[j] = temp;
            }
        }
    }
}
