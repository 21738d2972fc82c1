/*
 * Holds the mission list and finds the list position of a mission id, giving -1 when no entry has
 * that id.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionInfoManager : MonoBehaviour
{
    public List<MissionInfo> _missionInfos;

    public int GetMissionInfoIndex(int missionId)
    {
        return _missionInfos.FindIndex(info => info._id == missionId);
    }
}
