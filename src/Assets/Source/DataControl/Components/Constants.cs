/*
 * Holds compile-time values that the game shares by name: physics layer numbers and bit masks, tag
 * strings, a default RGBA color, storage file names and overlap-sphere radii.
 */
namespace Assets.Source.DataControl.Components
{
    public static class Constants
    {
        // Layers
        public const int LAYER_PLAYER_MASK = 1024;
        /// <summary>
        /// Each mask is 1 shifted left by a layer number. 1024 is 1 &lt;&lt; 10, matching
        /// LAYER_PLAYER_NUM, and the traffic mask (8192 = 1 &lt;&lt; 13) and the opposite-direction
        /// mask (65536 = 1 &lt;&lt; 16) pair with their numbers the same way.
        /// </summary>
        public const int LAYER_PLAYER_NUM = 10;
        public const int LAYER_WALL_MASK = 512;
        public const int LAYER_ROAD_MASK = 256;
        public const int LAYER_TRAFFIC_MASK = 8192;
        public const int LAYER_TRAFFIC_NUM = 13;
        public const int LAYER_SPAWN_ZONE_NUM = 15;
        public const int LAYER_OPP_DIR_MASK = 65536;
        public const int LAYER_OPP_DIR_NUM = 16;
        public const int LAYER_CHANGE_LANE_NUM = 17;
        public const int LAYER_TILE_TRIGGER_NUM = 11;

        // Tags
        public const string TAG_PLAYER = "PlayerVehicleTag";
        /// <summary>
        /// Tag values must match the project's tag names.
        /// </summary>
        public const string TAG_WALL = "WallTag";
        public const string TAG_TRAFFIC_CAR = "TrafficCarTag";

        // Colors presets
        public const float DEFAULT_COLOR_RED_VAL    = 1.0f;
        /// <summary>
        /// Red 1.0, green 0.3 and blue 0.0 at full alpha form one RGBA color, with each channel in
        /// Unity's 0 to 1 range.
        /// </summary>
        public const float DEFAULT_COLOR_GREEN_VAL  = 0.3f;
        public const float DEFAULT_COLOR_BLUE_VAL   = 0.0f;
        public const float DEFAULT_COLOR_ALPHA_VAL  = 1.0f;

        // PlayerPrefs
        public const string PPATH_CARS_DATA = "CarsData.dat";
        public const string PPATH_GAME_DATA = "GameData.dat";
        public const string PPATH_PROFILE_DATA = "ProfileData.dat";

        // Utility constants
        public const float OVERLAP_SPHERE_RADIUS_10 = 10f;
        public const float OVERLAP_SPHERE_RADIUS_15 = 15f;
        /// <summary>
        /// Combines the player and traffic masks, 1024 | 8192 = 9216, so one query hits either
        /// layer; TrafficCar's overlap check uses it.
        /// </summary>
        public const int COLLISION_LAYER_MASK = Constants.LAYER_PLAYER_MASK | Constants.LAYER_TRAFFIC_MASK;
    }
}
