namespace qtc_net_client_2.ClientModel
{
    /// <summary>
    /// A user's status as the integer the server keeps; the order matches the status icons.
    /// </summary>
    public enum UserStatus
    {
        Offline = 0,
        Online = 1,
        Away = 2,
        DoNotDisturb = 3,
        Unknown
    }
}
