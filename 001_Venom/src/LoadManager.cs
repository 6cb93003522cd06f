/*
 * Keeps one persistent instance that maps four save file paths under the persistent data folder to
 * default objects. It reads each file with BinaryFormatter into the Data list and hands out each
 * kind by type. LoadAllSaveData must run after Awake, which builds the map. Until it runs, the
 * getters return new empty objects, or null for settings. Deserialization goes through a binder
 * that resolves only save-assembly types, primitives, a few system value types, generic
 * collections of allowed types and Unity value types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class LoadManager : MonoBehaviour, ILoadInGameData, ILoadAchievementData, ILoadGameData, ILoadSettingsData
{
    public static LoadManager Instance { get; private set; }
    private Dictionary<string, ISaveData> saveDataMap;
    public List<ISaveData> Data { get; private set; } = new List<ISaveData>();

    private void Awake()
    {
        // A second copy destroys itself, so only the first instance and its loaded Data survive
        // scene loads.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);

        saveDataMap = new Dictionary<string, ISaveData>
        {
            { Path.Combine(Application.persistentDataPath, "saveingamedata.save"), new InGameSaveData() },
            { Path.Combine(Application.persistentDataPath, "saveachivementdata.save"), new AchievementSaveData() },
            { Path.Combine(Application.persistentDataPath, "savesettingsdata.save"), new SettingsSaveData() },
            { Path.Combine(Application.persistentDataPath, "savegamedata.save"), new GameSaveData() }
        };
    }

    public InGameSaveData LoadInGameData()
    {
        // When Data holds no InGameSaveData, a fresh default is returned but not added to Data.
        return Data.Find(d => d is InGameSaveData) as InGameSaveData ?? new InGameSaveData();
    }

    public AchievementSaveData LoadAchievementData()
    {
        return Data.Find(d => d is AchievementSaveData) as AchievementSaveData ?? new AchievementSaveData();
    }

    public GameSaveData LoadGameData()
    {
        return Data.Find(d => d is GameSaveData) as GameSaveData ?? new GameSaveData();
    }

    public SettingsSaveData LoadSettingsData()
    {
        // Unlike the other getters, this has no fallback. It returns null when no settings file
        // existed or LoadAllSaveData has not run.
        return Data.Find(d => d is SettingsSaveData) as SettingsSaveData;
    }

    // すべてのセーブデータをロードする
    public void LoadAllSaveData()
    {
        // Clearing first makes repeated calls replace the data rather than append to it. A null
        // result, which comes from a missing settings file, is left out.
        Data.Clear();
        foreach (var pair in saveDataMap)
        {
            var data = Load(pair.Key, pair.Value);
            if (data != null)
                Data.Add(data);
        }
    }

    public ISaveData Load(string saveFilePath, ISaveData defaultData)
    {
        // Returns the stored object when the file reads. It returns defaultData when the file is
        // unreadable or holds a refused type. When the file is absent it returns defaultData, or
        // null for settings.
        if (File.Exists(saveFilePath))
        {
            var bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using (var file = File.Open(saveFilePath, FileMode.Open))
            {
                try
                {
                    // The cast sits inside the try, so a file holding a non-ISaveData object also
                    // falls back to defaultData.
                    return (ISaveData)bf.Deserialize(file);
                }
                catch
                {
                    Debug.LogWarning("Failed to load file: " + saveFilePath);
                    // defaultData is the same object kept in saveDataMap, so every failed load of
                    // that file returns that one shared instance.
                    return defaultData; // 再初期化
                }
            }
        }
        Debug.Log("No save file found: " + saveFilePath);
        return defaultData is SettingsSaveData ? null : defaultData;
    }

    // セーブデータに含まれる型だけを許可する
    private sealed class SaveDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // A name that cannot be resolved gives null here, and IsAllowed rejects null.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (IsAllowed(type))
            {
                return type;
            }
            throw new SerializationException("Type not allowed: " + typeName);
        }

        private static bool IsAllowed(Type type)
        {
            if (type == null) return false;
            // Arrays are judged by their element type, so int[] and float[] pass, and jagged
            // arrays recurse down.
            if (type.IsArray) return IsAllowed(type.GetElementType());
            // Delegates are refused before the assembly check, even ones declared in the save data
            // assembly.
            if (typeof(Delegate).IsAssignableFrom(type)) return false;
            if (type.Assembly == typeof(ISaveData).Assembly) return true;
            if (type.IsPrimitive || type.IsEnum
                || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid))
            {
                return true;
            }
            // For example, List<ClearSaveData> passes: its namespace matches and its one argument
            // comes from the save data assembly.
            if (type.IsGenericType && type.Namespace == "System.Collections.Generic")
            {
                foreach (var arg in type.GetGenericArguments())
                {
                    if (!IsAllowed(arg)) return false;
                }
                return true;
            }
            // Unity value types such as Vector3 pass by the assembly-name prefix, while Unity
            // reference types are refused.
            return type.IsValueType && type.Assembly.GetName().Name.StartsWith("UnityEngine");
        }
    }
}
