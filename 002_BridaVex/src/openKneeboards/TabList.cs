using BridaVex.setup;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace BridaVex.openKneeboards
{
    /// <summary>
    /// Reads the tab titles and types of the active kneeboard profile once, at construction.
    /// </summary>
    public class TabList
    {
        public Dictionary<string, string> TabsData;
        public string SlectedProfile;
        public TabList()
        {
            TabsData = GenTabData();
        }
        /// <summary>
        /// Returns null when neither the tab file nor its ".bck" backup exists. When only the
        /// backup exists it is copied into place first, so later loads read the restored file.
        /// Duplicate tab titles make Add throw, and a root that is not a JSON array makes
        /// EnumerateArray throw.
        /// </summary>
        public Dictionary<string, string> GenTabData()
        {
            ProfilesList profilesList = new ProfilesList();

            SlectedProfile = profilesList.ActiveProfileName;
            string raw_SlectedProfile = profilesList.ActiveProfileNameRaw;
            string local_app_path = Environment.GetEnvironmentVariable("USERPROFILE") + @"\AppData\Local\OpenKneeboard\";

            // Braces are stripped from the raw profile id to form the folder name, so "{abc}"
            // reads from profiles\abc\Tabs.json.
            string tabPath = local_app_path + @"\Settings\profiles\" + raw_SlectedProfile.Replace("{", "").Replace("}", "") + @"\Tabs.json";

            //Is there a Tab file to load
            if (!File.Exists(tabPath))
            {
                //has a backup being made
                if (!File.Exists(tabPath +  ".bck") )
                {
                    Console.Beep();
                    return null;                    
                }
                else
                {
                    // File.Copy without overwrite throws if the target appeared since the
                    // existence check.
                    File.Copy(tabPath + ".bck", tabPath);
                    WellaVo.WriteToVaLog("Restoring: " + tabPath, "red");

                }              
            }
            string jsonString = File.ReadAllText(tabPath);
            // Parse the JSON
            using JsonDocument jsonDoc = JsonDocument.Parse(jsonString);
            JsonElement.ArrayEnumerator jsonElements = jsonDoc.RootElement.EnumerateArray();

            Dictionary<string,string> tabNames = new Dictionary<string, string>();

            foreach (JsonElement jsonElement in jsonElements)
            {
                string tabTitle = jsonElement.GetProperty("Title").GetString();
                string tabType = jsonElement.GetProperty("Type").GetString();
                tabNames.Add(tabTitle, tabType);
            }
            return tabNames;
        }
    }
  
    /// <summary>
    /// Falls back to a profile named "default" when the profiles file is missing or cannot be
    /// parsed.
    /// </summary>
    public class ProfilesList
    {
        public ProfileFile Profiles;
        public string ActiveProfileName;
        public string ActiveProfileNameRaw;
       
        public List<string> ProfileNames;
        public ProfilesList()
        {
            Profiles = GenProfileNames();
            if(Profiles == null)
            {
                ActiveProfileName = "default";
                ActiveProfileNameRaw = "default";
                ProfileNames = new List<string>() { "Default" };
            }
            else
            {
                ActiveProfileName = Profiles.ActiveProfileName;
                ActiveProfileNameRaw = Profiles.ActiveProfile;
                // Assumes Profiles.Profiles is non-null whenever the file parsed.
                ProfileNames = (Profiles.Profiles.Select(p => p.Name)).ToList();
            }       
        }

        public ProfileFile GenProfileNames()
        {          
            string local_app_path = Environment.GetEnvironmentVariable("USERPROFILE") + @"\AppData\Local\OpenKneeboard\";
            string profilePath = local_app_path + @"\Settings\Profiles.json";
            if (File.Exists(profilePath))
            {

                try
                {
                    string jsonString = File.ReadAllText(profilePath);                    
                    ProfileFile allProfile = Newtonsoft.Json.JsonConvert.DeserializeObject<ProfileFile>(jsonString);
                    // ActiveProfileName stays null when no profile Guid equals ActiveProfile.
                    allProfile.ActiveProfileName = allProfile
                                                        .Profiles
                                                        .Where(profile => profile.Guid == allProfile.ActiveProfile)
                                                        .Select(profile => profile.Name)
                                                        .FirstOrDefault();

                    return allProfile;
                }
                catch
                {
                    Console.Beep();
                   
                    WellaVo.WriteToVaLog("Could not parse OK profile file: " + profilePath, "red");

                    return null;
                }     

                
            }
            return null;
        }

    }
}
