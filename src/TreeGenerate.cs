/*
 * When the scene starts, places a row of randomly chosen tree prefabs along z, each tinted,
 * scaled, sometimes turned around, and parented under this object.
 */
using System.Collections.Generic;
using UnityEngine;

//generates the trees in the end scene
public class TreeGenerate : MonoBehaviour {
	public int noOfTrees;
	public List<GameObject> trees = new List<GameObject>();
	private float treeDist = 4f;
	public Color tint;
	public float treeScale = 1f;
	void Start () {
		for(int i = 0; i < noOfTrees; i++) {
			GameObject myTree = trees[Random.Range(0,trees.Count)];
			// Spacing is 4 times treeScale, so with treeScale 2 the third tree (i = 2) sits 16
			// units along z.
			GameObject instantiated = (GameObject)Instantiate(myTree, transform.position + new Vector3(0,0,i*treeDist*treeScale), Quaternion.identity);
			instantiated.transform.localScale = new Vector3(1,treeScale,treeScale);
			if(Random.value > 0.5f) {
				instantiated.transform.rotation = Quaternion.Euler(0,180,0);
			}
			instantiated.transform.parent = transform;
			instantiated.GetComponent<MeshRenderer>().material.color = tint;
		}
	}
}
