/*
 * Grows the VectorGrid on the same object from a single cell to gridWidth by gridHeight, one step
 * at a time. Awake shrinks the grid to 1 by 1. startGrid runs a coroutine that widens the grid and
 * then one that heightens it, rebuilding after each step, optionally playing sound, and waiting
 * delay seconds between steps.
 */
using System.Collections;
using UnityEngine;

public class VectorGridBuild : MonoBehaviour
{
    public int gridHeight = 38;
    public int gridWidth = 55;

    public float delay = 0.5f;
    public AudioClip sound;

    private VectorGrid vectorGrid;

    bool swith;

    void Awake()
    {
        vectorGrid = GetComponent<VectorGrid>();
        vectorGrid.m_GridHeight = 1;
        vectorGrid.m_GridWidth = 1;
    }

    public void startGrid()
    {
        StartCoroutine(buildGridWidth());
    }

	// Update is called once per frame
	void Update ()
    {
	
	}

    IEnumerator buildGridWidth()
    {
        // With the defaults of 55 by 38 and a 0.5-second delay, the build takes 54 plus 37 steps,
        // about 45.5 seconds.
        while(vectorGrid.m_GridWidth < gridWidth)
        {
            vectorGrid.m_GridWidth += 1;
            vectorGrid.InitGrid();

            if (sound)
                audio.PlayOneShot(sound);

            yield return new WaitForSeconds(delay);
        }

        StartCoroutine(buildGridHeight());
    }

    IEnumerator buildGridHeight()
    {
        while (vectorGrid.m_GridHeight < gridHeight)
        {
            vectorGrid.m_GridHeight += 1;
            vectorGrid.InitGrid();

            if (sound)
                audio.PlayOneShot(sound);

            yield return new WaitForSeconds(delay);
        }
    }
}
