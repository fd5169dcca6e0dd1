/*
 * Holds an organization's chip count, name and destroyed flag for serialization.
 */
using UnityEngine;

[System.Serializable]
public class Organization {

    public int chips;

    public string organizationName;

    public bool organizationDestroyed;

}
