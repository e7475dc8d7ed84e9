/*
 * Static level counts for each difficulty tier; fields aren't readonly, so runtime changes are
 * possible.
 */
using UnityEngine;

namespace Assets.Scripts.Constants
{
    public class NumberOfLevelsByType 
    {
        public static int NumOfTytorialsLevels = 2;
        public static int NumOfEasyLevels = 25;
        public static int NumOfMediumLevels = 20;
        public static int NumOfHardLevels = 20;
    }
}
