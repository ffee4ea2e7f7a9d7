/*
 * Extension methods that turn a skeleton key or a SkeletonDataAsset into a pooled
 * SkeletonAnimation, which can optionally be wrapped inside a FairyGUI GGraph. The string
 * overloads get the data asset through AddSkeletonDataAsset and pass it to the SkeletonDataAsset
 * overload, which keeps one TrashMan recycle bin per key and spawns from it. The GGraph overload
 * then wraps the spawned animation in an SaWrapper and resets its display state.
 */
using UnityEngine;
using FairyGUI;

namespace Spine.Unity
{
    public static class SkeletonAnimation_Init {
    	public static T getSkeletonAnimation<T>(this string key, float scale = 0.01f) where T : SkeletonAnimation {
			return SkeletonAnimation_Init.getSkeletonAnimation<T>(key.AddSkeletonDataAsset(scale),key);
		}
    	public static SkeletonAnimation getSkeletonAnimation(this string key, float scale = 0.01f) {
    		return key.getSkeletonAnimation<SkeletonAnimation>(scale);
		 }
    	 public static SkeletonAnimation getSkeletonAnimation(this SkeletonDataAsset skeletonData,string key) {
    		return skeletonData.getSkeletonAnimation<SkeletonAnimation>(key);
    	}
    	 public static T getSkeletonAnimation<T>(this SkeletonDataAsset skeletonData,string key) where T : SkeletonAnimation {
    		if (skeletonData == null) { return null;}

			// The bin is keyed by name only, so once it exists the skeletonData passed in is used
			// just for the null check; a second call for the same key with another scale still
			// spawns copies of the template built from the first call's data asset.
			if(TrashMan.recycleBinForGameObjectName(key) == null){
				T  _Instance = SkeletonRenderer.AddSpineComponent<T>(new GameObject(key), skeletonData); 
				TrashManRecycleBin __RecycleBin = new TrashManRecycleBin(){prefab = _Instance.gameObject,instancesToPreallocate = 5,cullExcessPrefabs = true};
				TrashMan.manageRecycleBin (__RecycleBin);

			}
			// The null check covers a spawn that yields no GameObject.
			GameObject rGameObject = TrashMan.spawn (key, default(Vector3), default (Quaternion));
    		return (rGameObject != null)? rGameObject.GetComponent<T>():null;
		 }

		 public static SkeletonAnimation getSkeletonAnimationGGraph(this string key, float scale = 0.01f, GGraph graph = null,bool cloneMaterial = false){
		 	return getSkeletonAnimationGGraph<SkeletonAnimation>(key,scale,graph,cloneMaterial);
		 }

		 public static T  getSkeletonAnimationGGraph<T>(this string key, float scale = 0.01f, GGraph graph = null,bool cloneMaterial = false)where T : SkeletonAnimation {
		 	if (graph == null){
		 		graph = UIObjectFactory.NewObject(FairyGUI.ObjectType.Graph).asGraph;
		 	}

		 	T skeletonRenderer = key.getSkeletonAnimation<T>(scale);

		 	// A graph reused from an earlier call already holds an SaWrapper, which is retargeted
		 	// to the new animation instead of being replaced.
		 	SaWrapper wrapper = graph.displayObject as SaWrapper;
		 	if(wrapper != null){
		 		wrapper.updateWrapTarget(skeletonRenderer.gameObject);
		 		wrapper.sa = skeletonRenderer;
		 	}else {
		 		wrapper = new SaWrapper(skeletonRenderer.gameObject, false); 
		 		wrapper.sa = skeletonRenderer;
		 	}
		 	graph.SetNativeObject(wrapper);
		 	// Alpha and time scale are reset so a recycled instance starts fully visible at normal
		 	// speed.
		 	skeletonRenderer.Skeleton.A = 1;
		 	skeletonRenderer.timeScale = 1;
		 	skeletonRenderer.meshRenderer.sortingLayerName = NGraphics.sortingLayer;
		 	skeletonRenderer.graph = graph;
		 	skeletonRenderer.wrapper = wrapper;
		 	skeletonRenderer.ownsSkeletonData = true;

		 	return skeletonRenderer;

		 }
	}
}
