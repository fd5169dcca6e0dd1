// Stand-in for the fog-of-war asset (namespace FoW): not the asset. A team keeps one byte a cell over the map
// (255 fogged, 0 seen); each frame its units clear the cells within their circle. A save reads the values, a load sets them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace FoW
{
    public class FogOfWarTeam : MonoBehaviour
    {
        public int team;
        public int mapResolution = 128;
        public float mapSize = 4096f;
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
            foreach (FogOfWarUnit unit in FogOfWarUnit.units.Where(u => u.team == team && u.isActiveAndEnabled))
            {
                Vector2 p = (Vector2)unit.transform.position - mapOffset;
                int reach = (int)(unit.circleRadius / cell) + 1, cx = (int)(p.x / cell), cy = (int)(p.y / cell);
                for (int y = Math.Max(0, cy - reach); y < Math.Min(mapResolution, cy + reach + 1); y++)
                    for (int x = Math.Max(0, cx - reach); x < Math.Min(mapResolution, cx + reach + 1); x++)
                        if (Vector2.Distance(p, new Vector2((x + 0.5f) * cell, (y + 0.5f) * cell)) <= unit.circleRadius)
                            Values()[y * mapResolution + x] = 0;
            }
        }
    }

    public class FogOfWarUnit : MonoBehaviour
    {
        internal static readonly HashSet<FogOfWarUnit> units = new HashSet<FogOfWarUnit>();
        public int team;
        public float circleRadius = 5f;
        /// <summary>Pixels a map unit holds: the map's units are its pixels (a hex is 100 wide, and the parties' ranges of
        /// 200 to 600 in Pathing sit beside GameData.visibilityRange, 410).</summary>
        public float pixelsPerUnit = 1f;

        void OnEnable() => units.Add(this);
        void OnDisable() => units.Remove(this);

        /// <summary>Takes the radius from the object's GetVisibilityRange() (in pixels), where the object has one.</summary>
        public void UpdateCircleRadius()
        {
            foreach (Component c in GetComponents<Component>())
                if (c.GetType().GetMethod("GetVisibilityRange", Type.EmptyTypes) is MethodInfo m)
                    circleRadius = Convert.ToSingle(m.Invoke(c, null)) / pixelsPerUnit;
        }
    }
}
