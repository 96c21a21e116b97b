/*
 * Defines the weight band that one loading-screen record occupies. Records laid end to end form
 * contiguous integer ranges that a random roll can be matched against.
 */
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Common/LodingPanel", "Anchor_Center")]
public partial class UIPanel_Loading : MonoBehaviour
{
    public struct Loading_Info
    {
        public static Loading_Info zero { get { return new Loading_Info(0, 0, null); } }

        public int minWeight;
        public int maxWeight;
        public Record_Loading_Info recordLoadingInfo;
        
        public Loading_Info(int i_iMin, int i_iMax, Record_Loading_Info i_recordLoadingInfo)
        {
            minWeight = i_iMin;
            maxWeight = i_iMax;
            recordLoadingInfo = i_recordLoadingInfo;
        }

        /// <summary>
        /// Starts the band where the list's last band ends (at 0 when the list is empty) and widens
        /// it by AppearWeight truncated to int. Weights 3 then 5 give the bands [0,3) and [3,8).
        /// </summary>
        public Loading_Info(List<Loading_Info> i_listLoadingInfo, Record_Loading_Info i_recordLoadingInfo)
        {
            Loading_Info prevInfo = zero;

            if (i_listLoadingInfo.Count != 0)
            {
                prevInfo = i_listLoadingInfo[i_listLoadingInfo.Count - 1];
            }

            minWeight = prevInfo.maxWeight;
            maxWeight = minWeight + (int)i_recordLoadingInfo.AppearWeight;
            recordLoadingInfo = i_recordLoadingInfo;
        }
    }
}
