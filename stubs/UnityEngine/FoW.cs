// Stand-in for the fog-of-war asset (namespace FoW): not the asset. A team keeps one byte a cell over the map
// (255 fogged, 0 seen); each frame its units clear the cells within their circle. A save reads the values, a load sets them.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace FoW
{
    public class FogOfWarTeam : MonoBehaviour
    {
        public int team;
        public int mapResolution = 128;
        public float mapSize = 128f;
        public Vector2 mapOffset;
        byte[] fogValues;

        byte[] Values() => fogValues ??= Enumerable.Repeat((byte)255, mapResolution * mapResolution).ToArray();

        public static FogOfWarTeam GetTeam(int id) =>
            UnityEngine.Object.FindObjectsOfType(typeof(FogOfWarTeam)).Cast<FogOfWarTeam>().FirstOrDefault(t => t.team == id);

        public void GetTotalFogValues(ref byte[] values)
        {
            if (values == null || values.Length != Values().Length) values = new byte[Values().Length];
            Array.Copy(Values(), values, values.Length);
        }

        public void SetTotalFogValues(byte[] values) => Array.Copy(values, Values(), Math.Min(values.Length, Values().Length));

        void Update()
        {
            float cell = mapSize / mapResolution;
            foreach (FogOfWarUnit unit in FindObjectsOfType(typeof(FogOfWarUnit)).Cast<FogOfWarUnit>().Where(u => u.team == team))
            {
                Vector2 p = (Vector2)unit.transform.position - mapOffset;
                for (int y = 0; y < mapResolution; y++)
                    for (int x = 0; x < mapResolution; x++)
                        if (Vector2.Distance(p, new Vector2((x + 0.5f) * cell, (y + 0.5f) * cell)) <= unit.circleRadius)
                            Values()[y * mapResolution + x] = 0;
            }
        }
    }

    public class FogOfWarUnit : MonoBehaviour
    {
        public int team;
        public float circleRadius = 5f;
        /// <summary>Pixels a map unit holds: the map's units are its pixels (a hex is 100 wide, and the parties' ranges of
        /// 200 to 600 in Pathing sit beside GameData.visibilityRange, 410).</summary>
        public float pixelsPerUnit = 1f;

        /// <summary>Takes the radius from the object's GetVisibilityRange() (in pixels), where the object has one.</summary>
        public void UpdateCircleRadius()
        {
            foreach (Component c in GetComponents<Component>())
                if (c.GetType().GetMethod("GetVisibilityRange", Type.EmptyTypes) is MethodInfo m)
                    circleRadius = Convert.ToSingle(m.Invoke(c, null)) / pixelsPerUnit;
        }
    }
}
