/*
 * Builds three static weighted lists from the loading info table: all records, background-type
 * records only and hero-type records only. It then shows one randomly chosen record on either the
 * background view or the hero view. Awake fills the lists only while the combined list is empty,
 * so later panel instances reuse them. Each public Show method picks from its list through Select,
 * which rolls a weighted random index and rerolls to avoid the previous index. The chosen record
 * goes to the private Show, which hides both views and then passes the record to the view matching
 * its Type.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class UIPanel_Loading : MonoBehaviour
{
    /// <summary>
    /// Static so the lists outlive each panel instance; each list's bands are built against that
    /// same list, so every list's bands run contiguously from 0.
    /// </summary>
    static List<Loading_Info> listLoadingInfo = new List<Loading_Info>();
    static List<Loading_Info> listLoadingInfoBackground = new List<Loading_Info>();
    static List<Loading_Info> listLoadingInfoHero = new List<Loading_Info>();

    public UILoading_Background m_loadingBackground;
    public UILoading_Hero m_loadingHero;

    /// <summary>
    /// Index of the last pick, shared by all three lists, so a pick from one list can make Select
    /// avoid that same index in another list.
    /// </summary>
    int m_iPreIndex;

    void OnDestroy()
    {
        ResourceManager.instance.ClearAssetBundleContainKey("Prepatch/Loding");
        m_loadingBackground = null;
        m_loadingHero = null;
    }

    void Awake()
    {
        PanelRoot.Register<UIPanel_Loading>(this);

        // Both views start hidden until a Show call hands a record to one of them.
        m_loadingBackground.gameObject.SetActive(false);
        m_loadingHero.gameObject.SetActive(false);

        if (listLoadingInfo.Count == 0)
        {
            GameKernel.TableBase loadingInfoTable = GameKernel.GameDatabase.FindTable("Table_Loading_Info");

            foreach (GameKernel.IRecord record in loadingInfoTable.Values)
            {
                var record_loading_info = record as Record_Loading_Info;

                if (record == null)
                {
                    continue;
                }

                // Every record gets a band in the combined list; its Type then decides whether it
                // also gets a band in a per-type list, and other types stay only in the combined
                // list.
                listLoadingInfo.Add(new Loading_Info(listLoadingInfo, record_loading_info));

                switch (record_loading_info.Type)
                {
                    case Record_Loading_Info.eType.background:
                        listLoadingInfoBackground.Add(new Loading_Info(listLoadingInfoBackground, record_loading_info));
                        break;
                    case Record_Loading_Info.eType.hero:
                        listLoadingInfoHero.Add(new Loading_Info(listLoadingInfoHero, record_loading_info));
                        break;
                }
            }
        }
    }

    void Show(Record_Loading_Info i_recordLodingInfo)
    {
        if (i_recordLodingInfo == null)
        {
            return;
        }

        // Hiding both first means a second Show never leaves the previously used view active
        // alongside the new one.
        m_loadingBackground.gameObject.SetActive(false);
        m_loadingHero.gameObject.SetActive(false);

        switch (i_recordLodingInfo.Type)
        {
            case Record_Loading_Info.eType.background:
                m_loadingBackground.Show(i_recordLodingInfo);
                break;
            case Record_Loading_Info.eType.hero:
                m_loadingHero.Show(i_recordLodingInfo);
                break;
        }
    }

    public void Show()
    {
         if (listLoadingInfo.Count == 0)
        {
            return;
        }

        Show(Select(listLoadingInfo));
    }

    public void Show_Background()
    {
        if (listLoadingInfoBackground.Count == 0)
        {
            return;
        }

        Show(Select(listLoadingInfoBackground));
    }

    public void Show_Hero()
    {
        if (listLoadingInfoHero.Count == 0)
        {
            return;
        }

        Show(Select(listLoadingInfoHero));
    }

    /// <summary>
    /// Picks a record at random, weighted by band size, and rerolls until the index differs from
    /// the one picked last time, so the same slot never repeats back to back while another slot
    /// has weight.
    /// </summary>
    Record_Loading_Info Select(List<Loading_Info> i_listLoadingInfo)
    {
        if (i_listLoadingInfo == null)
        {
            return null;
        }

        if (i_listLoadingInfo.Count == 0)
        {
            return null;
        }

        // With a single entry there is nothing to avoid, so no roll is made and m_iPreIndex keeps
        // its value.
        if (i_listLoadingInfo.Count == 1)
        {
            var info = i_listLoadingInfo[0];
            return info.recordLoadingInfo;
        }

        int index = 0;

        // Bands are contiguous and ascending, so the first min and the last max bound the whole
        // roll range.
        int minMin = i_listLoadingInfo[0].minWeight;
        int maxMax = i_listLoadingInfo[i_listLoadingInfo.Count - 1].maxWeight;

        int decision = 0;

        // A reroll can only succeed if some index other than the previous pick has a non-empty
        // band; without this flag a list whose only weighted entry is the previous pick would loop
        // forever.
        bool canDiffer = false;
        for (int i = 0; i < i_listLoadingInfo.Count; i++)
        {
            if (i != m_iPreIndex && i_listLoadingInfo[i].maxWeight > i_listLoadingInfo[i].minWeight)
            {
                canDiffer = true;
            }
        }

        while (true)
        {
            // Random.Range with int arguments excludes the upper bound, so for bands [0,3) and
            // [3,8) the roll is 0 to 7, and a roll of 5 lands in index 1.
            decision = Random.Range(minMin, maxMax);

            index = 0;

            for (; index < i_listLoadingInfo.Count; index++)
            {
                if (decision >= i_listLoadingInfo[index].minWeight)
                    if (decision < i_listLoadingInfo[index].maxWeight)
                    {
                        break;
                    }
            }

            // When no other band has weight, repeating the previous index is accepted instead of
            // rerolling.
            if (index != m_iPreIndex || !canDiffer)
            {
                m_iPreIndex = index;
                break;
            }
        }

        return i_listLoadingInfo[index].recordLoadingInfo;
    }
}
