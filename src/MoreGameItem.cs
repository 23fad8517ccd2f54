/*
 * Serializable records describing games by ID, name and icon URL, gathered in a wrapper list.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class MoreGameItem
{
    public string GameID;
    public string GameName;
    public string IconUrl;
}

[Serializable]
public class MoreGamItemWrapper
{
    public List<MoreGameItem> items = new List<MoreGameItem>();
}
