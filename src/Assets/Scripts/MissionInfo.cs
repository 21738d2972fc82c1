/*
 * A serializable mission record whose only data is its id.
 */
using System;

[Serializable]
public class MissionInfo
{
    public int _id;
}
