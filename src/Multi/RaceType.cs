namespace Multi
{
    public enum RaceType
    {
        Pvp,
        Pvp_Item,
        FriendRace,
        FriendRace_Item,
    }
}
