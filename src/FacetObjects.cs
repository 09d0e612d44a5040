/*
 * Holds one facet's number, value, name, correlation modifier, elasticity and sign flag; the name
 * defaults to "none".
 */
using UnityEngine;

public class FacetObjects
{
    public int fNumber;
    public float fValue;
    public string fName = "none";
    public float fCorrelationModifier;
    public float fElasticity;
    public bool fPosNeg;

    public FacetObjects()
    {

    }
}
