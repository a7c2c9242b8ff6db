/*
 * Holds the known galaxy as plain serializable lists that the colony scripts search by name: stars
 * hold planets, and planets hold moons. Planets and moons list buffs, and all three list
 * buildings. Planet maps are a separate list picked by GlobalEco.NowMapListIndex, and science
 * levels are kept by building name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The galaxy the colony knows: stars, their planets and moons, the planet maps and the science
// levels of the buildings. Kept on the "GlobalEco" object.
public class MapList : MonoBehaviour
{
    public All all = new All();

    [Serializable]
    public class All
    {
        public Data data = new Data();
    }

    [Serializable]
    public class Data
    {
        public List<Sun_List> sun_data = new List<Sun_List>();
        /// <summary>
        /// Indexed by GlobalEco.NowMapListIndex; 999 there means no map, and then GetIndex reads
        /// nothing from this list.
        /// </summary>
        public List<Planet> planet_data = new List<Planet>();
        public Science science_data = new Science();
    }

    [Serializable]
    public class Science
    {
        public List<BuildingScience> buildingsciences = new List<BuildingScience>();
    }

    [Serializable]
    public class BuildingScience
    {
        public string BuildingName;
        /// <summary>
        /// In the tests, output level 5 raises output by 1.2 times, and consume level 3 multiplies
        /// upkeep by 0.98 x 0.98.
        /// </summary>
        public int OutputLevel;
        public int ConsumeLevel;
    }

    [Serializable]
    public class Sun_List
    {
        public string sun_name;
        public string sun_class;
        public List<Planet_List> planet_data = new List<Planet_List>();
        public List<Space_Building> building_data = new List<Space_Building>();
    }

    [Serializable]
    public class Planet_List
    {
        public string planet_name;
        public string planet_class;
        public List<Planet_Buff> buff_data = new List<Planet_Buff>();
        public List<Space_Building> building_data = new List<Space_Building>();
        public List<Satellite_List> satellite_data = new List<Satellite_List>();
    }

    [Serializable]
    public class Satellite_List
    {
        public string satellite_name;
        public string satellite_class;
        public List<Planet_Buff> buff_data = new List<Planet_Buff>();
        public List<Space_Building> building_data = new List<Space_Building>();
    }

    [Serializable]
    public class Planet_Buff
    {
        public string BuffName;
        public string BuffDiscribe;
        /// <summary>
        /// The tests expect an inactive buff to be left out of the place's description.
        /// </summary>
        public bool BuffActive;
    }

    [Serializable]
    public class Space_Building
    {
        /// <summary>
        /// Matched by name: 巨构-大气护盾 on a moon sets its shield, and GetSolarIndex counts each entry
        /// toward the building kind of that name.
        /// </summary>
        public string BuildingName;
    }

    // A planet's surface map, in chunks.
    [Serializable]
    public class Planet
    {
        public List<Chunk> chunk = new List<Chunk>();
    }

    [Serializable]
    public class Chunk
    {
        public List<Building_Position> building_position = new List<Building_Position>();
    }

    [Serializable]
    public class Building_Position
    {
        /// <summary>
        /// GetIndex counts one of the named kind per entry; a name that matches no kind adds
        /// nothing.
        /// </summary>
        public string buildingname;
    }
}
