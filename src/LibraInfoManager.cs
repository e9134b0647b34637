/*
 * Loads two encrypted XML reference tables from the resource cache into lookup dictionaries and
 * answers queries against them. Load must run first: it clears and refills the group table keyed
 * by Libra ID and the Libra table keyed by trial name. Until then, GetLibraInfo, GetGroupType and
 * DicLibraInfos see empty data. Both loaders follow the same path: cached bytes are decrypted,
 * turned into a string and walked tag by tag, and each Node element becomes one record. A single
 * lazily created instance holds both dictionaries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GalnevexCommon;
using Nettention.Proud;

public class LibraInfoManager
{
    //subversion 를 통하여 resource 폴더에서 받는다
    private const String LibraGroupinfo_filename = "New_RefLibraGroup.xts";
    private const String Librainfo_filename = "New_RefLibra.xts";


    /// <summary>
    /// Each Libra ID maps to every group row read for it, in file order, so one ID can carry
    /// several named groups.
    /// </summary>
    private Dictionary<int, List<LibraGroupInfo>> m_DicLibraGroupInfo = new Dictionary<int, List<LibraGroupInfo>>();
    /// <summary>
    /// Keyed by trial name, which is the key GetLibraInfo looks up.
    /// </summary>
    private Dictionary<string, LibraInfo> m_DicLibraInfos = new Dictionary<string, LibraInfo>();


    public class LibraInfo
    {
        public int nID;
        public int nDefaultGroupType;
        public string strTrialName;
        public LibraInfo(LibraInfo _LibraInfo)
        {
            this.nID = _LibraInfo.nID;
            this.nDefaultGroupType = _LibraInfo.nDefaultGroupType;
            this.strTrialName = _LibraInfo.strTrialName;
        }

        public LibraInfo(int _id, int _defaultGroupType, string _trialName)
        {
            this.nID = _id;
            this.nDefaultGroupType = _defaultGroupType;
            this.strTrialName = _trialName;
        }
    }

    public class LibraGroupInfo
    {
        public int nLibraID;
        public int nGroupType;
        public string strGroupName;
        public LibraGroupInfo(LibraGroupInfo _LibraInfo)
        {
            this.nLibraID = _LibraInfo.nLibraID;
            this.nGroupType = _LibraInfo.nGroupType;
            this.strGroupName = _LibraInfo.strGroupName;
        }

        public LibraGroupInfo(int _libraId, int _GroupType, string _groupName)
        {
            this.nLibraID = _libraId;
            this.nGroupType = _GroupType;
            this.strGroupName = _groupName;
        }
    }


    /// <summary>
    /// Created on the first read of Instance and then kept in this static field.
    /// </summary>
    static LibraInfoManager s_instance = null;

    public static LibraInfoManager Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new LibraInfoManager();
            }

            return s_instance;
        }
    }


    
    /// <summary>
    /// Groups load before Libra rows. If the group load throws, the Libra table is not reloaded.
    /// </summary>
    public void Load()
    {
        LoadLibraGroupInfo();
        LoadLibraInfo();
    }

    private void LoadLibraGroupInfo()
    {
        // Clearing first lets Load be called again to reload without keeping old rows.
        m_DicLibraGroupInfo.Clear();
        byte[] cacheData = ResourceManager.Instance.GetCacheData(LibraGroupinfo_filename);
        byte[] decryptData = Galnevex_Xts.Decrypt(cacheData);
        TinyXmlReader reader = new TinyXmlReader(Utility.ToString(decryptData));
        while (reader.Read())
        {
            // Only opening Node tags start a record, and other tags at this level are skipped.
            if (reader.tagName == "Node" && reader.isOpeningTag == true)
            {
                int _LibraId = 0;
                int _GroupType = 0;
                string _GroupName = string.Empty;

                // Reads tags until Read("Node") returns false and takes the content of each
                // recognised opening tag. A tag that never appears keeps its default, so a row
                // without LibraID lands under ID 0. Non-numeric text makes Convert.ToInt32 throw,
                // which ends the load with the table partly filled.
                while (reader.Read("Node"))
                {
                    if (reader.tagName == "LibraID" && reader.isOpeningTag == true)
                    {
                        _LibraId = Convert.ToInt32(reader.content);
                    }
                    else if (reader.tagName == "GroupType" && reader.isOpeningTag == true)
                    {
                        _GroupType = Convert.ToInt32(reader.content);
                    }
                    else if (reader.tagName == "GroupName" && reader.isOpeningTag == true)
                    {
                        _GroupName = Convert.ToString(reader.content);
                    }
                }

                // The list is created the first time an ID is seen, so later rows for the same ID
                // append to it.
                if (!m_DicLibraGroupInfo.ContainsKey(_LibraId))
                {
                    m_DicLibraGroupInfo.Add(_LibraId, new List<LibraGroupInfo>());
                }

                LibraGroupInfo groupInfo = new LibraGroupInfo(_LibraId, _GroupType, _GroupName);
                m_DicLibraGroupInfo[_LibraId].Add(groupInfo);
            }
        }
    }

    /// <summary>
    /// 트라이얼 이름을 입력하면 해당하는 라이브라 정보를 되돌려준다.
    /// 해당사항이 없으면 null
    /// </summary>
    /// <param name="trial_name">트라이얼 이름</param>
    /// <returns></returns>
    public LibraInfo GetLibraInfo(string trial_name)
    {
        // An unknown name returns null. A null trial_name makes TryGetValue throw
        // ArgumentNullException.
        LibraInfo lLibraInfo = null;
        if (m_DicLibraInfos.TryGetValue(trial_name, out lLibraInfo))
        {
            return lLibraInfo;
        }

        //없을 때 null 처리
        return null;
    }


    /// <summary>
    /// Searches the group list for group_id linearly, by exact, case-sensitive name. For example,
    /// rows (7, "A", type 2) and (7, "B", type 5) give GetGroupType(7, "B") = 5. It returns 0 when
    /// the ID is unknown, its list is empty or no name matches, so 0 cannot be told apart from a
    /// real group type 0.
    /// </summary>
    public int GetGroupType(int group_id, string group_name)
    {
        LibraGroupInfo lGroupInfo = null;

        List<LibraGroupInfo> lList = new List<LibraGroupInfo>();
        if (m_DicLibraGroupInfo.TryGetValue(group_id, out lList))
        {
            if (lList.Count <= 0)
            {
                return 0;
            }

            for (int i = 0; i < lList.Count; i++)
            {
                lGroupInfo = lList[i];
                if (lGroupInfo.strGroupName.Equals(group_name))
                {
                    return lGroupInfo.nGroupType;
                }
            }
        }

        return 0;
    }

    private void LoadLibraInfo()
    {
        m_DicLibraInfos.Clear();
        byte[] cacheData = ResourceManager.Instance.GetCacheData(Librainfo_filename);
        byte[] decryptData = Galnevex_Xts.Decrypt(cacheData);
        TinyXmlReader reader = new TinyXmlReader(Utility.ToString(decryptData));
        while (reader.Read())
        {
            if (reader.tagName == "Node" && reader.isOpeningTag == true)
            {
                int lId = 0;
                int defaultGroupType = 0;
                string trialName = string.Empty;

                while (reader.Read("Node"))
                {
                    if (reader.tagName == "ID" && reader.isOpeningTag == true)
                    {
                        lId = Convert.ToInt32(reader.content);
                    }
                    else if (reader.tagName == "DefaultGroupType" && reader.isOpeningTag == true)
                    {
                        defaultGroupType = Convert.ToInt32(reader.content);
                    }
                    else if (reader.tagName == "TrialName" && reader.isOpeningTag == true)
                    {
                        trialName = Convert.ToString(reader.content);
                    }
                }

                // A repeated TrialName makes Add throw ArgumentException, which stops loading with
                // the dictionary partly filled.
                m_DicLibraInfos.Add(trialName, new LibraInfo(lId, defaultGroupType, trialName));
            }
        }
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so changes made by callers alter what GetLibraInfo
    /// sees.
    /// </summary>
    public Dictionary<string, LibraInfo> DicLibraInfos
    {
        get { return m_DicLibraInfos; }
    }

}
