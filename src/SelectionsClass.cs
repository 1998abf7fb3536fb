/*
 * Holds one CustomTypes.Biglie and one CustomTypes.Mondi value in static fields readable
 * program-wide.
 */
using UnityEngine;

public class SelectionsClass
{
    public static CustomTypes.Biglie bigliaScelta;
    public static CustomTypes.Mondi mondoScelto;
}
