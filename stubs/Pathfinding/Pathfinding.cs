// Stand-in for A* Pathfinding (Pathfinding), the third-party add-on. The stand-in world has no obstacles, so a
// path is the straight line from start to end, handed to the callback.
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public delegate void OnPathDelegate(Path p);

    public class Path
    {
        public List<Vector3> vectorPath = new List<Vector3>();
        public bool error;
    }

    public class Seeker : MonoBehaviour
    {
        public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback)
        {
            Path path = new Path();
            path.vectorPath.Add(start);
            path.vectorPath.Add(end);
            if (callback != null)
            {
                callback(path);
            }
            return path;
        }
    }
}
