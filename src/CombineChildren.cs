/*
 * Merges the meshes of child objects into combined meshes grouped by material, once at Start. Each
 * child mesh filter whose renderer is enabled and which has a mesh becomes a
 * MeshCombineUtility.MeshInstance for each material slot. These are bucketed in a hashtable keyed
 * by material, and the child's renderer is then disabled. With a single material, the combined
 * mesh goes onto this object's own filter and renderer. Otherwise one child object named "Combined
 * mesh" is built per material.
 */
using System;
using UnityEngine;
using System.Collections;

[ AddComponentMenu("Mesh/Combine Children") ]
public class CombineChildren : MonoBehaviour {

	public	bool generateTriangleStrips = true;

	void Start () {
		MeshFilter[] filters = GetComponentsInChildren<MeshFilter>();
		Matrix4x4 myTransform = transform.worldToLocalMatrix;
		Hashtable materialToMesh = new Hashtable();
		
		for (int i=0;i<filters.Length;i++)
		{
			MeshFilter filter = filters[i];
			Renderer curRenderer = filters[i].renderer;
			MeshCombineUtility.MeshInstance instance = new MeshCombineUtility.MeshInstance ();
			instance.mesh = filter.sharedMesh;
			if (curRenderer != null && curRenderer.enabled && instance.mesh != null) {
				// Maps the child's vertices into this object's local space, so the combined mesh
				// lines up when it is drawn under this transform.
				instance.transform = myTransform * filter.transform.localToWorldMatrix;
				
				Material[] materials = curRenderer.sharedMaterials;
				for (int m=0;m<materials.Length;m++) {
					// Clamps the submesh index so a renderer with more materials than submeshes
					// reuses the last submesh; for example, three materials on a two-submesh mesh
					// give indices 0, 1, 1.
					instance.subMeshIndex = System.Math.Min(m, instance.mesh.subMeshCount - 1);
					
					ArrayList objects = (ArrayList)materialToMesh[materials[m]];
					if (objects != null) {
						objects.Add(instance);
					}
					else {
						objects = new ArrayList ();
						objects.Add(instance);
						materialToMesh.Add(materials[m], objects);
					}
				}
				
				// Hides the source renderer so its geometry is not drawn a second time alongside
				// the combined mesh.
				curRenderer.enabled = false;
			}
		}

		foreach(DictionaryEntry de in materialToMesh)
		{
			ArrayList elements = (ArrayList)de.Value;
			MeshCombineUtility.MeshInstance[] instances = (MeshCombineUtility.MeshInstance[])elements.ToArray(typeof(MeshCombineUtility.MeshInstance));
		
			// We have a maximum of one material, so just attach the mesh to our own game object
			if (materialToMesh.Count == 1)
			{
				// Make sure we have a mesh filter & renderer
				if (GetComponent(typeof(MeshFilter)) == null)
					gameObject.AddComponent(typeof(MeshFilter));
				if (!GetComponent("MeshRenderer"))
					gameObject.AddComponent("MeshRenderer");
			
				MeshFilter meshFilter = (MeshFilter)GetComponent(typeof(MeshFilter));
				meshFilter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);
				renderer.material = (Material)de.Key;
				renderer.enabled = true;
			}
			else // We have multiple materials to take care of, build one mesh / gameobject for each material
			{
				// An identity local transform keeps the combined vertices, which are already in
				// this object's local space, in place.
				GameObject go = new GameObject("Combined mesh");
				go.transform.parent = transform;
				go.transform.localScale = Vector3.one;
				go.transform.localRotation  = Quaternion.identity;
				go.transform.localPosition = Vector3.zero;
				go.AddComponent(typeof(MeshFilter));
				go.AddComponent("MeshRenderer");
				go.renderer.material = (Material)de.Key;
				MeshFilter meshFilter = (MeshFilter)go.GetComponent(typeof(MeshFilter));
				meshFilter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);
			}
		}
	}
}
