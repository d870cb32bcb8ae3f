/*
 * Builds a level's course at startup from JSON. Awake reads the level index saved in PlayerPrefs
 * and parses textJson into LevelList. It then instantiates rocks, gates, stop signs, ice, gravel,
 * bridges, trees and the finish gate under their parents. Editor coordinates go through Remap: x
 * from 0–600 onto -550–550, and y from 0–height onto the span between topBound and botBound.
 * Finally it samples points along the road and hides any existing child of trees lying within 550
 * units of one.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SpawningController : MonoBehaviour
{
    public List<GameObject> stones = new List<GameObject>();
    public GameObject leftGate;
    public GameObject RightGate;
    public GameObject FinishGate;
    public List<GameObject> ice = new List<GameObject>();
    public List<GameObject> gravel = new List<GameObject>();
    public GameObject StopSign;    
    public GameObject Bridge;    
    public Transform botBound;
    public Transform topBound;
    public Transform leftBound;
    public Transform rightBound;    
    public Transform rockParent;
    public Transform jumpsParent;
    public Transform gatesParent;
    public Transform signsParent;    
    public Transform icesGravelParent;
    public Transform finalGateParent;
    float xStart, xEnd, yStart, yEnd;
    public GameObject parent;
    public GameObject trees;
    public List<GameObject> treesPrefabs = new List<GameObject>();
    public int currentLevel = 12;
    public TextAsset textJson;
    private Transform SpawnPoint;
    public GameObject treesParent;
    public LevelList levelList = new LevelList();

    /// <summary>
    /// Local x range for placed items: editor x 0 maps to -550, 300 maps to 0, and 600 maps to 550.
    /// </summary>
    int left = -550;
    int right = 550;

    void Awake()
    {
        // The saved index selects an entry of Levels directly, so it must be inside the array's
        // range.
        currentLevel = PlayerPrefs.GetInt("levelToLoad");
        levelList = JsonUtility.FromJson<LevelList>(textJson.text);
        xStart = leftBound.transform.position.x;
        xEnd = rightBound.transform.position.x;
        yStart = topBound.transform.position.y + 160;
        yEnd = botBound.transform.position.y + 160;

        // The optional arrays are null-checked, but gatesPosition and roadPosition are not, so
        // every level needs both.
        if (levelList.Levels[currentLevel].rocksPosition != null)
        {
            for (int i = 0; i < levelList.Levels[currentLevel].rocksPosition.Length; i++)
            {
                // Every rock uses stones[1], whatever its number field says.
                GameObject rock = Instantiate(stones[1], rockParent.transform);
                rock.transform.localPosition = new Vector2(Remap(levelList.Levels[currentLevel].rocksPosition[i].x, 0, 600, left, right), Remap(levelList.Levels[currentLevel].rocksPosition[i].y, 0, levelList.Levels[currentLevel].height, topBound.transform.localPosition.y, botBound.transform.localPosition.y));
            }
        }


        // Gates alternate right, left, right, starting with a right gate. The last gate in the
        // list is created but deactivated.
        bool placeRight = true;
        for (int i = 0; i < levelList.Levels[currentLevel].gatesPosition.Length; i++)
        {
            GameObject gate;
            if (placeRight)
            {
                gate = Instantiate(RightGate, gatesParent.transform);
                gate.transform.localPosition = new Vector2(Remap(levelList.Levels[currentLevel].gatesPosition[i].x, 0, 600, left, right), Remap(levelList.Levels[currentLevel].gatesPosition[i].y, 0, levelList.Levels[currentLevel].height, topBound.transform.localPosition.y, botBound.transform.localPosition.y));
                placeRight = false;
            }
            else
            {
                gate = Instantiate(leftGate, gatesParent.transform);
                gate.transform.localPosition = new Vector2(Remap(levelList.Levels[currentLevel].gatesPosition[i].x, 0, 600, left, right), Remap(levelList.Levels[currentLevel].gatesPosition[i].y, 0, levelList.Levels[currentLevel].height, topBound.transform.localPosition.y, botBound.transform.localPosition.y));
                placeRight = true;
            }

            if (i + 1 == levelList.Levels[currentLevel].gatesPosition.Length)
                gate.SetActive(false);
        }

        if (levelList.Levels[currentLevel].stopSignsPosition != null)
        {
            for (int i = 0; i < levelList.Levels[currentLevel].stopSignsPosition.Length; i++)
            {
                GameObject sign = Instantiate(StopSign, signsParent.transform);
                sign.transform.localPosition = new Vector2(Remap(levelList.Levels[currentLevel].stopSignsPosition[i].x, 0, 600, left, right), Remap(levelList.Levels[currentLevel].stopSignsPosition[i].y, 0, levelList.Levels[currentLevel].height, topBound.transform.localPosition.y, botBound.transform.localPosition.y));
            }
        }

        if (levelList.Levels[currentLevel].icesPosition != null)
        {
            for (int i = 0; i < levelList.Levels[currentLevel].icesPosition.Length; i++)
            {
                // Ice and gravel numbers are 1-based into their prefab lists, while tree numbers
                // index treesPrefabs from 0.
                GameObject icePatch = Instantiate(ice[levelList.Levels[currentLevel].icesPosition[i].number-1], icesGravelParent.transform);
                icePatch.transform.localPosition = new Vector2(Remap(levelList.Levels[currentLevel].icesPosition[i].x, 0, 600, left, right), Remap(levelList.Levels[currentLevel].icesPosition[i].y, 0, levelList.Levels[currentLevel].height, topBound.transform.localPosition.y, botBound.transform.localPosition.y));
            }
        }

        if(levelList.Levels[currentLevel].gravelPosition != null)
        {
            for (int i = 0; i < levelList.Levels[currentLevel].gravelPosition.Length; i++)
            {
                GameObject gravelPatch = Instantiate(gravel[levelList.Levels[currentLevel].gravelPosition[i].number-1], icesGravelParent.transform);
                gravelPatch.transform.localPosition = new Vector2(Remap(levelList.Levels[currentLevel].gravelPosition[i].x, 0, 600, left, right), Remap(levelList.Levels[currentLevel].gravelPosition[i].y, 0, levelList.Levels[currentLevel].height, topBound.transform.localPosition.y, botBound.transform.localPosition.y));
            }
        }

        if (levelList.Levels[currentLevel].bridgesPosition != null)
        {
            for (int i = 0; i < levelList.Levels[currentLevel].bridgesPosition.Length; i++)
            {
                GameObject jump = Instantiate(Bridge, jumpsParent.transform);
                jump.transform.localPosition = new Vector2(Remap(levelList.Levels[currentLevel].bridgesPosition[i].x, 0, 600, left, right), Remap(levelList.Levels[currentLevel].bridgesPosition[i].y, 0, levelList.Levels[currentLevel].height, topBound.transform.localPosition.y, botBound.transform.localPosition.y));
            }
        }

        if (levelList.Levels[currentLevel].treesPosition != null)
        {
            for (int i = 0; i < levelList.Levels[currentLevel].treesPosition.Length; i++)
            {
                GameObject tree = Instantiate(treesPrefabs[levelList.Levels[currentLevel].treesPosition[i].number], treesParent.transform);
                tree.transform.localPosition = new Vector2(Remap(levelList.Levels[currentLevel].treesPosition[i].x, 0, 600, left, right), Remap(levelList.Levels[currentLevel].treesPosition[i].y, 0, levelList.Levels[currentLevel].height, topBound.transform.localPosition.y, botBound.transform.localPosition.y));
            }
        }

        GameObject finalGate = Instantiate(FinishGate, finalGateParent.transform);
        // The finish gate is always centred, since editor x 300 maps to 0. Only its y comes from
        // the JSON.
        finalGate.transform.localPosition = new Vector2(Remap(300, 0, 600, left, right), Remap(levelList.Levels[currentLevel].finalGatePosition.y, 0, levelList.Levels[currentLevel].height, topBound.transform.localPosition.y, botBound.transform.localPosition.y));

        // For each road segment a→b the list gets a, b, and the points one third and two thirds of
        // the way from b back to a. Shared endpoints therefore appear twice, and two road points
        // give four positions.
        List<Vector2> positions = new List<Vector2>();
        // At least two road points are needed, because positions[0] is read after the loop.
        for (int i = 0; i < levelList.Levels[currentLevel].roadPosition.Length - 1; i++)
        {
            positions.Add(new Vector2(Remap(levelList.Levels[currentLevel].roadPosition[i].x, 0, 600, left, right), Remap(levelList.Levels[currentLevel].roadPosition[i].y, 0, levelList.Levels[currentLevel].height, topBound.transform.localPosition.y, botBound.transform.localPosition.y)));
            positions.Add(new Vector2(Remap(levelList.Levels[currentLevel].roadPosition[i + 1].x, 0, 600, left, right), Remap(levelList.Levels[currentLevel].roadPosition[i + 1].y, 0, levelList.Levels[currentLevel].height, topBound.transform.localPosition.y, botBound.transform.localPosition.y)));
            positions.Add(Vector2.Lerp(positions[positions.Count - 1], positions[positions.Count - 2], 0.333f));
            positions.Add(Vector2.Lerp(positions[positions.Count - 2], positions[positions.Count - 3], 0.666f));
        }
        // An extra point 500 units above the first road point also clears trees above the start.
        positions.Add(new Vector2(positions[0].x, positions[0].y + 500));

        foreach (Transform tree in trees.transform)
        {
            foreach (Vector2 pos in positions)
            {
                // A tree is hidden if any sampled point is closer than 550, so each sample clears
                // a 550-unit radius around itself.
                if (Vector2.Distance(tree.GetComponent<RectTransform>().transform.localPosition, pos) < 550)
                {
                    tree.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Returns partitions + 1 evenly spaced values and gives end exactly for the last one.
    /// LineSpace(0, 10, 4) yields 0, 2.5, 5, 7.5 and 10.
    /// </summary>
    IEnumerable<float> LineSpace(float start, float end, int partitions)
    {
        return Enumerable.Range(0, partitions + 1)
            .Select(idx => idx != partitions ? start + (((end - start) / partitions) * idx) : end);
    }

    /// <summary>
    /// Linear map from [from1, to1] onto [from2, to2] with no clamping. Remap(150, 0, 600, -550,
    /// 550) = 0.25 * 1100 - 550 = -275, and values outside the source range land outside the target
    /// range.
    /// </summary>
    public float Remap(float value, float from1, float to1, float from2, float to2)
    {
        return (value - from1) / (to1 - from1) * (to2 - from2) + from2;
    }

    /// <summary>
    /// Field names in these classes must match the JSON keys exactly for JsonUtility to fill them.
    /// </summary>
    [System.Serializable]
    public class icesPosition
    {
        public int number;
        public int x;
        public int y;
        public float size;
    }

    [System.Serializable]
    public class stopSignsPosition
    {
        public int x;
        public int y;
    }    

    [System.Serializable]
    public class bridgesPosition
    {
        public int x;
        public int y;
    }

    [System.Serializable]
    public class treesPosition
    {
        public int number;
        public int x;
        public int y;
        public float size;
    }

    [System.Serializable]
    public class gravelPosition
    {
        public int number;
        public int x;
        public int y;
        public float size;
    }

    [System.Serializable]
    public class rocksPosition
    {
        public int number;
        public int x;
        public int y;
        public float size;
    }

    [System.Serializable]
    public class gatesPosition
    {
        public int x;
        public int y;
    }

    [System.Serializable]
    public class finalGatePosition
    {
        public int x;
        public int y;
    }

    [System.Serializable]
    public class roadPosition
    {
        public int x;
        public int y;
    }

    /// <summary>
    /// One level: height is the vertical extent that y values are scaled against, and each array
    /// lists one kind of object.
    /// </summary>
    [System.Serializable]
    public class Levels
    {
        public int height;
        public float seed;
        public roadPosition[] roadPosition;
        public finalGatePosition finalGatePosition;
        public gatesPosition[] gatesPosition;
        public rocksPosition[] rocksPosition;
        public gravelPosition[] gravelPosition;
        public treesPosition[] treesPosition;
        public bridgesPosition[] bridgesPosition;
        public stopSignsPosition[] stopSignsPosition;
        public icesPosition[] icesPosition;
    }

    [System.Serializable]
    public class LevelList
    {
        /// <summary>
        /// JsonUtility reads an object at the root, so the level array sits under the key Levels.
        /// </summary>
        public Levels[] Levels;
    }
}
