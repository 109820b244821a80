/*
 * Persists game state under Application.persistentDataPath with BinaryFormatter: main progress
 * goes to sors.dat, ending unlocks to sorsUnlocks.dat, and play-testing saves to files named after
 * the player. Save methods fill a SavedData from a PlayerStats and serialize it. Load methods
 * deserialize one and copy it back into a PlayerStats, and the progress loaders then switch to the
 * scene stored at save time. Results are reported through the static Saved, Loaded and Error
 * flags, not return values. A separate group of helpers writes named JSON properties through a
 * Newtonsoft JsonWriter, for example the main camera's transform.
 */
using UnityEngine;
using System.IO;
using Newtonsoft.Json;
using System.Runtime.Serialization.Formatters.Binary;


namespace CoreValues
{
    public static class SaveManager
    {
        /// <summary>
        /// The methods in this class only ever set these flags to true, and the public setters are
        /// the only way here to clear them, so a caller that looks for a fresh result must reset
        /// them first.
        /// </summary>
        static bool loaded;
        static bool error;
        static bool saved = false;

        static public bool Saved
        {
            get
            {
                return saved;
            }

            set
            {
                saved = value;
            }
        }

        static public bool Loaded
        {
            get
            {
                return loaded;
            }

            set
            {
                loaded = value;
            }
        }

        static public bool Error
        {
            get
            {
                return error;
            }

            set
            {
                error = value;
            }
        }

        /// <summary>
        /// Returns the base name of every file directly in the persistent data folder, not only
        /// save files: ".../sors.dat" yields "sors". An empty folder gives an empty array. Names of
        /// play-testing saves can be passed straight to LoadGamePlayTesting.
        /// </summary>
        public static string[] GetSavedGames()
        {
            string[] gameNames = Directory.GetFiles(Application.persistentDataPath);
            string[] nameOnly = new string[gameNames.Length];

            for (int i = 0; i < gameNames.Length; i++)
            {
                nameOnly[i] = Path.GetFileNameWithoutExtension(gameNames[i]);
            }
            return nameOnly;
        }


        /// <summary>
        /// Always writes the fixed sors.dat, and File.Create truncates any earlier save. Only a
        /// missing directory is caught, and that sets error. Other I/O or serialization exceptions
        /// reach the caller with saved unchanged.
        /// </summary>
        public static void SaveGame(PlayerStats playerStats)
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file;

            string fileName = playerStats.playerName;
            try
            {
                file = File.Create(Application.persistentDataPath + "/sors.dat");
                SavedData gameToSave = new SavedData();
                // Recording the scene name lets LoadGame return the player to this scene.
                gameToSave.currentLevel = Application.loadedLevelName;
                
                // Save all the data from the designated player
                gameToSave.GetDataToSave(playerStats);

                bf.Serialize(file, gameToSave);
                file.Close();
                saved = true;
                

            }
            catch (DirectoryNotFoundException)
            {
                error = true;
            }



        }

        /// <summary>
        /// Merges the given ending into the unlocks file. Flags already stored are read first and
        /// carried into a fresh SavedData, so earlier unlocks are kept, and then the file is
        /// recreated with the merged object.
        /// </summary>
        public static void SaveUnlockedEndings(string unlockName)
        {
            BinaryFormatter bf = new BinaryFormatter();

            try
            {

                FileStream file;
                SavedData gameToSave;
                if (File.Exists(Application.persistentDataPath + "/sorsUnlocks.dat"))
                {
                    // This has to happen before File.Create below, because creating the file
                    // truncates it and the old flags would be lost.
                    gameToSave = ReturnOldSavedData();
                    file = File.Create(Application.persistentDataPath + "/sorsUnlocks.dat");
                    SavedData NewGameToSave = new SavedData();

                    NewGameToSave.SaveUnlockData(unlockName, gameToSave);


                    bf.Serialize(file, NewGameToSave);
                    file.Close();
                    saved = true;

                }
                else
                {
                    file = File.Create(Application.persistentDataPath + "/sorsUnlocks.dat");
                    gameToSave = new SavedData();

                    // With no file yet, the new object is passed as its own old save. All its
                    // flags are still false at that point, so only the named ending and level
                    // select end up set.
                    gameToSave.SaveUnlockData(unlockName, gameToSave);


                    bf.Serialize(file, gameToSave);
                    file.Close();
                    saved = true;
                }



            }
            catch (DirectoryNotFoundException)
            {
                error = true;
            }
        }



        /// <summary>
        /// Reads the SavedData stored in sorsUnlocks.dat. It is called only after SaveUnlockData
        /// has confirmed that the file exists, and deserialization errors are not caught here.
        /// </summary>
        static SavedData ReturnOldSavedData()
        {
            BinaryFormatter bf = new BinaryFormatter();

            using (FileStream file = File.Open(Application.persistentDataPath + "/sorsUnlocks.dat", FileMode.OpenOrCreate))
            {
                SavedData savedData = (SavedData)bf.Deserialize(file);
                bf.Serialize(file, savedData);

                file.Close();

                return savedData;
            }

        }


        /// <summary>
        /// Does the same steps as SaveGame, but names the file after playerStats.playerName, so
        /// each name keeps its own save. For example, "test" writes test.dat.
        /// </summary>
        public static void SaveGamePlayTesting(PlayerStats playerStats)
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file;

            try
            {

                file = File.Create(Application.persistentDataPath + "/" + playerStats.playerName + ".dat");
                SavedData gameToSave = new SavedData();
                gameToSave.currentLevel = Application.loadedLevelName;
                
                // Save all the data from the designated player
                gameToSave.GetDataToSave(playerStats);

                bf.Serialize(file, gameToSave);
                file.Close();
                saved = true;


            }
            catch (DirectoryNotFoundException)
            {
                error = true;
            }



        }


		/// <summary>
		/// If sors.dat exists, its contents overwrite playerStats, loaded is set and the stored
		/// scene is loaded. Otherwise only error is set and playerStats is untouched. Exceptions
		/// from opening or deserializing the file are not caught.
		/// </summary>
		public static void LoadGame(PlayerStats playerStats)
        {
                if (File.Exists(Application.persistentDataPath + "/sors.dat"))
                {
                    BinaryFormatter bf = new BinaryFormatter();

                    using (FileStream file = File.Open(Application.persistentDataPath + "/sors.dat", FileMode.OpenOrCreate))
                    {
                        SavedData loadedGame = (SavedData)bf.Deserialize(file); 
                    
                        loadedGame.SetDataFromLoad(playerStats);

                        bf.Serialize(file, loadedGame);
                    
                    
                    
                        file.Close();
                        loaded = true;
                        Application.LoadLevel(loadedGame.currentLevel);
                    }

                }
                else
                {
                    error = true;
                }
        }



/// <summary>
/// Copies the stored unlock flags into playerStats and returns that same instance, changed in
/// place. When the file is missing, error is set and the instance comes back unchanged.
/// </summary>
public static PlayerStats LoadGameUnlocks(PlayerStats playerStats)
        {
                if (File.Exists(Application.persistentDataPath + "/sorsUnlocks.dat"))
                {
                    BinaryFormatter bf = new BinaryFormatter();

                    using (FileStream file = File.Open(Application.persistentDataPath + "/sorsUnlocks.dat", FileMode.OpenOrCreate))
                    {
                        SavedData loadedUnlockGame = (SavedData)bf.Deserialize(file);
                    
                    
                        loadedUnlockGame.SetUnlockDataFromLoad(playerStats);

                        bf.Serialize(file, loadedUnlockGame);
                    
                        file.Close();
                        loaded = true;
                    }


                }
                else
                {
                    error = true;
                }

                return playerStats;
        }

        /// <summary>
        /// filename is a base name without extension, as returned by GetSavedGames, so "test" opens
        /// test.dat. In every other respect it behaves like LoadGame.
        /// </summary>
        public static void LoadGamePlayTesting(string filename, PlayerStats playerStats)
        {
            if (File.Exists(Application.persistentDataPath + "/" + filename + ".dat"))
            {
                BinaryFormatter bf = new BinaryFormatter();

                using (FileStream file = File.Open(Application.persistentDataPath + "/" + filename + ".dat", FileMode.OpenOrCreate))
                {
                    SavedData loadedGame = (SavedData)bf.Deserialize(file); 
                    loadedGame.SetDataFromLoad(playerStats);

                    bf.Serialize(file, loadedGame);
                    file.Close();
                    loaded = true;

                    Application.LoadLevel(loadedGame.currentLevel);
                }

            }
            else
            {
                error = true;

            }
        }

        static void SaveGameDetails(JsonWriter writer)
        {
            SaveCamera(writer);
        }

        /// <summary>
        /// Writes a "Camera" property whose object holds Position, Rotation and Scale (local
        /// scale). The writer must therefore be inside an open JSON object, where a property name
        /// is allowed.
        /// </summary>
        static void SaveCamera(JsonWriter writer)
        {
            // If we have no JsonWriter then return
            if (writer == null) return;

            writer.WritePropertyName("Camera");
            writer.WriteStartObject();

            Transform cameraTransform = Camera.mainCamera.transform;
            WriteVector(writer, "Position", cameraTransform.position);
            WriteQuaternion(writer, "Rotation", cameraTransform.rotation);
            WriteVector(writer, "Scale", cameraTransform.localScale);

            writer.WriteEndObject();
        }

        /// <summary>
        /// Emits name followed by {"x":..,"y":..,"z":..}. Like the other writers, it returns
        /// without writing on a null writer.
        /// </summary>
        public static void WriteVector(JsonWriter writer, string name, Vector3 vector)
        {
            // If we have no JsonWriter then return
            if (writer == null) return;

            writer.WritePropertyName(name);
            writer.WriteStartObject();

            writer.WritePropertyName("x");
            writer.WriteValue(vector.x);

            writer.WritePropertyName("y");
            writer.WriteValue(vector.y);

            writer.WritePropertyName("z");
            writer.WriteValue(vector.z);

            writer.WriteEndObject();
        }

        /// <summary>
        /// Uses the same layout as WriteVector, plus a fourth "w" component written last.
        /// </summary>
        public static void WriteQuaternion(JsonWriter writer, string name, Quaternion quaternion)
        {
            // If we have no JsonWriter then return
            if (writer == null) return;

            writer.WritePropertyName(name);
            writer.WriteStartObject();

            writer.WritePropertyName("x");
            writer.WriteValue(quaternion.x);

            writer.WritePropertyName("y");
            writer.WriteValue(quaternion.y);

            writer.WritePropertyName("z");
            writer.WriteValue(quaternion.z);

            writer.WritePropertyName("w");
            writer.WriteValue(quaternion.w);

            writer.WriteEndObject();
        }

        /// <summary>
        /// Cuts the value at the first "(" and keeps what precedes it, including a trailing space:
        /// "Crate (Clone)" is written as "Crate ". A value that starts with "(" becomes empty.
        /// entry must not be null.
        /// </summary>
        public static void WriteString(JsonWriter writer, string name, string entry)
        {
            // If we have no JsonWriter then return
            if (writer == null) return;

            writer.WritePropertyName(name);
            
            if(entry.Contains("("))
            {
                writer.WriteValue(entry.Substring(0 , entry.IndexOf("(")));
            }
            else
            {
                writer.WriteValue(entry);
            }
        }

        public static void WriteInt(JsonWriter writer, string name, int amount)
        {
          if (writer == null) return;  
          
            writer.WritePropertyName(name);
            writer.WriteValue(amount);
        }

        public static void WriteFloat(JsonWriter writer, string name, float amount)
        {
            if (writer == null) return;

            writer.WritePropertyName(name);
            writer.WriteValue(amount);
        }

        public static void WriteBoolean(JsonWriter writer, string name, bool state)
        {
            if (writer == null) return;

            writer.WritePropertyName(name);
            writer.WriteValue(state);
        }


        /// <summary>
        /// WriteRawValue copies each string verbatim, with no quoting or escaping. Every element
        /// must therefore already be a valid JSON value, such as "\"door\"" or "3", and values must
        /// not be null.
        /// </summary>
        public static void WriteStringArray(JsonWriter writer, string name, string[] values)
        {
           // If we have no JsonWriter then return
            if (writer == null) return;

            writer.WritePropertyName(name);
            writer.WriteStartArray();

            foreach (string value in values)
            {
                writer.WriteRawValue(value);
            }

            writer.WriteEndArray();
        }
    }
}
