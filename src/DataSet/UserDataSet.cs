using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace DataSet
{
    /// <summary>
    /// One save: the story, the heroines, the units, the items, the map, the flags and the
    /// divisions. Save is the save being played; a load replaces it.
    /// </summary>
    public class UserDataSet
    {
        public static UserDataSet Save;

        public GameData gameData = new GameData();
        public HeroineDataList heroineData = new HeroineDataList();
        public UnitDataSet unitData = new UnitDataSet();
        public List<ItemData> itemData = new List<ItemData>();
        public MapData mapData = new MapData();
        public Dictionary<string, object> flags = new Dictionary<string, object>();
        public List<DivisionData> divisions = new List<DivisionData>();

        // Data files and saves: public fields, enums by name, and plain values in object slots.
        public static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions
        {
            IncludeFields = true,
            Converters = { new JsonStringEnumConverter(), new PlainValueConverter() },
        };

        public static string DataPath(string file)
        {
            return Path.Combine(AppContext.BaseDirectory, "data", file);
        }

        /// <summary>
        /// Starts a new game from data/newgame.json, with one heroine and one unit per master
        /// record, in master order. No unit has been released yet.
        /// </summary>
        public static UserDataSet NewGame()
        {
            Save = JsonSerializer.Deserialize<UserDataSet>(File.ReadAllText(DataPath("newgame.json")), JsonOptions);
            foreach (var master in LDHeroineDataSet.Instance)
            {
                Save.heroineData.Add(new HeroineData { advId = master.advId, origin = master.origin, mother = master.mother, unitId = master.unitId });
                Save.unitData.player.Add(new UnitData { id = master.unitId, unitDatas = new UnitMasterData { id = master.unitId }, unique = master.advId, index = master.index });
            }
            return Save;
        }
    }

    public static class DataSetDef
    {
        public const int NONINDEX = -1;
    }

    /// <summary>
    /// Reads a value of an object slot (flags, parameters, node arguments) as the bool, string or
    /// int it was written as, since the code casts it back to that type.
    /// </summary>
    class PlainValueConverter : JsonConverter<object>
    {
        public override object Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            switch (reader.TokenType)
            {
                case JsonTokenType.True:
                    return true;
                case JsonTokenType.False:
                    return false;
                case JsonTokenType.String:
                    return reader.GetString();
                case JsonTokenType.Number:
                    if (reader.TryGetInt32(out var number))
                    {
                        return number;
                    }
                    return reader.GetDouble();
                default:
                    return JsonDocument.ParseValue(ref reader).RootElement.Clone();
            }
        }

        public override void Write(Utf8JsonWriter writer, object value, JsonSerializerOptions options)
        {
            JsonSerializer.Serialize(writer, value, value.GetType(), options);
        }
    }
}
