using UnityEngine;

public class PathShow : MonoBehaviour
{
    public Transform[] AllPaths; //paths array
    public Color Cgizmoz;
    //For Showing the Path
    void OnDrawGizmos()
    {
        // The result includes this transform at index 0 and grandchildren in depth-first order.
        AllPaths = GetComponentsInChildren<Transform>(); //gets the Transforms of the Child Paths

        for (int i = 0; i < AllPaths.Length; i++)
        {

            // With three children at indices 1 to 3, this draws 1→2 and 2→3, two lines.
            if (i > 1 && AllPaths[i] != transform) //to start showing paths from the second element due to the first one being the parent itself
            {
                int prevE = i - 1;
                Gizmos.DrawLine(AllPaths[prevE].position, AllPaths[i].position); //calls the Previous Element and the Current Element to Draw a Path accordingly
            }
        }

    }

}
