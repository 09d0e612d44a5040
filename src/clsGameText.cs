/*
 * Groups three strings describing one splash page: its page, title and text.
 */
using UnityEngine;

public class clsGameText
{
    public string splashPage { get; set; }
    public string splashTitle { get; set; }
    public string splashText { get; set; }
}
