namespace LANVITO
{
    /// <summary>
    /// Where FormJonghap's login leads: Initialize to the ticked options; 100 (접수증출력) to the
    /// filing receipts.
    /// </summary>
    public enum GoMenu
    {
        Initialize = 0,
    }
}
