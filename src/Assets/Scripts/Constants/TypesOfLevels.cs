using UnityEngine;

namespace Assets.Scripts.Constants
{
    public class TypesOfLevels
    {
        /// <summary>
        /// Const, not static, so PlayerControler can switch on them; each matches the type part of
        /// a scene name such as "Easy_1".
        /// </summary>
        public const string Tytorial = "Tytorial";
        public const string Easy = "Easy";
        public const string Medium = "Medium";
        public const string Hard = "Hard";
    }
}
