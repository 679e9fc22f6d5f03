/*
 * Holds the player's saved progress as one serializable record: coins, six map unlock flags with
 * six map scores, login data, five mission count and index pairs, victim, boss and achievement
 * counts, achievement values, a version and season fields. ToBytes turns a record into bytes with
 * BinaryFormatter, and FromBytes reads it back with a binder that resolves only the SaveData type
 * name, so its input is expected to come from ToBytes.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

[Serializable]
public class SaveData
{
    public int player_coin;

    //map unlocked
    public bool map_l0, map_l1, map_l2, map_l3, map_l4, map_l5;

    //map movement score
    public long map_s0, map_s1, map_s2, map_s3, map_s4, map_s5;

    //login
    public string loginDate;
    public int loginStreak;

    //mission
    public int    count_mission0, count_mission1, count_mission2, count_mission3, count_mission4;
    public int    idx_mission0, idx_mission1, idx_mission2, idx_mission3, idx_mission4;

    //stats count
    public int count_victim, count_boss, count_achievement;

    //Achievement
    //  First
    public int achievement_10_cones;
    public int achievement_100_victims;
    public int achievement_50_victims;
    public int achievement_first_blood;
    public int achievement_first_boss;
    public int achievement_10_barrels;
    public int achievement_25_bosses;
    public int achievement_endless_running;
    public int achievement_unleash_the_beast;
    public int achievement_50_bosses;
    public int achievement_kadek_forever;
    //  Milestone Victim
    public int achievement_300_victims;
    public int achievement_500_victims;
    public int achievement_1000_victims;
    public int achievement_5000_victims;
    public int achievement_10000_victims;
    public int achievement_50000_victims;
    public int achievement_100000_victims;
    public int achievement_500000_victims;
    public int achievement_1000000_victims;
    //  Milestone Boss
    public int achievement_100_bosses;
    public int achievement_500_bosses;
    public int achievement_1000_bosses;
    //  Spender
    public int achievement_join_the_rich;
    public int achievement_rising_millionaire;
    public int achievement_im_the_vip;
    public int achievement_don_billionaire;
    //  Seasonal
    public int achievement_the_veteran;
    public int achievement_infamous_psychopath;
    public int achievement_too_bloody_too_serious;
    public int achievement_the_bloody_legend;
    public int achievement_the_mythical_killer;
    public int achievement_runner_wannabe;
    public int achievement_really_endless_running;
    public int achievement_are_we_there_yet;
    public int achievement_no_finish_line;


    /// <summary>
    /// version is only carried here; nothing in this class reads it.
    /// </summary>
    public int version;


    //season
    public int bill;
    public int billSeason1;
    public long scoreSeason1;
    public string badgeScore;
    public string badgeSpend;

    private sealed class SaveDataBinder : SerializationBinder
    {
        /// <summary>
        /// Only the full type name is compared; the assembly name is ignored, so a record written
        /// under another assembly name still binds.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(SaveData).FullName)
            {
                return typeof(SaveData);
            }
            // Any other type name in the stream makes deserialization fail with
            // SerializationException.
            throw new SerializationException("Unexpected type in save data: " + typeName);
        }
    }

    public static byte[] ToBytes(SaveData data)
    {
        BinaryFormatter bf = new BinaryFormatter();
        using (MemoryStream ms = new MemoryStream())
        {
            bf.Serialize(ms, data);
            // ToArray copies the whole buffer regardless of the stream position that Serialize
            // leaves.
            return ms.ToArray();
        }
    }
    public static SaveData FromBytes(byte[] data)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            // Writing leaves the position at the end, so the stream is rewound before Deserialize
            // reads; a null array throws at data.Length and an empty one fails in Deserialize.
            ms.Write(data, 0, data.Length);
            ms.Seek(0, SeekOrigin.Begin);
            SaveData saveData = (SaveData)bf.Deserialize(ms);
            return saveData;
        }
    }
}
