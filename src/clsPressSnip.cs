/*
 * One press item: its week number, source name and text.
 */
using UnityEngine;

public class clsPressSnip
{
    public int weekNum { get; set; }
    public string pressName { get; set; }
    public string pressText { get; set; }
}
