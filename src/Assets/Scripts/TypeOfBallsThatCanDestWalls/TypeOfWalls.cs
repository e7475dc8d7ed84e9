/*
 * Holds one list of type names per wall type and fills all six in the constructor. Glass has four
 * entries, wood three, stone and brick two each, and fire and water one each. "Fire" is in every
 * list and "Metal" in all but the fire and water lists. Callers read the public lists by wall
 * type.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.TypeOfBallsThatCanDestWalls
{
    public class TypeOfWalls
    {

        #region Walls

        // Type Glass Wall Master 
        public List<string> Glass_Wall;


        // ---------------------

        //Type Wood Wall Master 
        public List<string> Wood_Wall;


        // ---------------------

        //Type Stone Wall Master 
        public List<string> Stone_Wall;
        /// <summary>
        /// The constructor is the only code that fills the lists, so every new instance starts with
        /// all six. Brick_Wall, Fire_Wall and Water_Wall are set here even though they are declared
        /// below, since field order does not matter in C#.
        /// </summary>
        public TypeOfWalls()
        {
            Glass_Wall = new List<string>();
            Glass_Wall.Add("Wood");
            Glass_Wall.Add("Stone");
            Glass_Wall.Add("Fire");
            Glass_Wall.Add("Metal");

            Wood_Wall = new List<string>();
            Wood_Wall.Add("Stone");
            Wood_Wall.Add("Fire");
            Wood_Wall.Add("Metal");

            Stone_Wall = new List<string>();
            Stone_Wall.Add("Fire");
            Stone_Wall.Add("Metal");

            Brick_Wall = new List<string>();
            Brick_Wall.Add("Fire");
            Brick_Wall.Add("Metal");

            // Fire_Wall and Water_Wall hold only "Fire", so a check against either passes for no
            // other name.
            Fire_Wall = new List<string>();
            Fire_Wall.Add("Fire");

            Water_Wall = new List<string>();
            Water_Wall.Add("Fire");
        }

        // ---------------------

        //Type Brick Wall Master 
        public List<string> Brick_Wall;


        // ---------------------

        //Type Fire Wall Master 
        public List<string> Fire_Wall;
        #endregion Walls


        // ---------------------

        //Type Water Wall Master 
        public List<string> Water_Wall;
    }

}
