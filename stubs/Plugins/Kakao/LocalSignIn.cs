// Stand-in part of the sign-in SDKs (Kakao, Facebook): the one local user and the friends named in a local settings file, a JSON file whose path is in the environment variable GAME_LOCAL_USER (no file: a default user and no friends).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using UnityEngine;

[DataContract]
internal class LocalSignIn
{
    public const string SettingVariable = "GAME_LOCAL_USER";

    [DataMember] public string userId;
    [DataMember] public string nickName;
    [DataMember] public string profileImageUrl;
    [DataMember] public bool messageBlocked;
    [DataMember] public List<Friend> friends;

    LocalSignIn()
    {
        Defaults(default(StreamingContext));
    }

    // The serializer makes its objects without a constructor, so what the file leaves out is set here.
    [OnDeserializing]
    void Defaults(StreamingContext context)
    {
        userId = "local-user";
        nickName = "Local";
        profileImageUrl = string.Empty;
        friends = new List<Friend>();
    }

    [DataContract]
    internal class Friend
    {
        [DataMember] public string userId;
        [DataMember] public string nickName;
        [DataMember] public string profileImageUrl;
        [DataMember] public bool messageBlocked;
        [DataMember] public bool supportedDevice;
        /// <summary>A friend who plays the game too (an app friend); the others can be invited.</summary>
        [DataMember] public bool appFriend;

        [OnDeserializing]
        void Defaults(StreamingContext context)
        {
            userId = string.Empty;
            nickName = string.Empty;
            profileImageUrl = string.Empty;
            supportedDevice = true;
        }
    }

    static LocalSignIn settings;
    static string settingsPath;

    /// <summary>The settings, read once from the file the variable names (again when it names another).</summary>
    public static LocalSignIn Settings
    {
        get
        {
            string path = Environment.GetEnvironmentVariable(SettingVariable);
            if (settings == null || path != settingsPath)
            {
                settings = Read(path);
                settingsPath = path;
            }
            return settings;
        }
    }

    static LocalSignIn Read(string path)
    {
        if (string.IsNullOrEmpty(path) || !File.Exists(path))
            return new LocalSignIn();
        try
        {
            using (FileStream stream = File.OpenRead(path))
            {
                LocalSignIn read = (LocalSignIn)new DataContractJsonSerializer(typeof(LocalSignIn)).ReadObject(stream);
                if (read.friends == null)
                    read.friends = new List<Friend>();
                read.friends.RemoveAll(f => f == null);
                return read;
            }
        }
        catch (Exception e)
        {
            Debug.LogError(string.Format("{0}: cannot read {1}: {2}", SettingVariable, path, e.Message));
            return new LocalSignIn();
        }
    }
}
