/*
 * Hosts short path animations built from pooled child components and recycles them when they
 * finish. Awake creates a GObjectPool and registers LocusUpdate with Timers to run every frame;
 * the Create methods take a node from the pool, add it to one of four layer components, configure
 * it and, apart from CreateObjectNode, track it in a list. Each frame LocusUpdate stops and
 * returns nodes whose isDone flag is set, then drops flagged entries from the lists. The class is
 * itself the IObjectPool that income and effect nodes are given.
 */
using FairyGUI;
using FairyGUI.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CommonUI 
{
    public class LocusAnimationNode : GComponent, IObjectPool
    {
        /// <summary>
        /// Nodes awaiting completion; LocusUpdate polls each of these lists every frame.
        /// </summary>
        private List<ObjectLocusNode> _objectLocusNodes;
        private List<IncomeCountNode> _incomeCountNodes;
        private List<EffectPoolNode> _effectPoolNodes;
        private GObjectPool _pool;

        /// <summary>
        /// Counter for the sequential locus choice in CreateObjectLocusNode; grows by one per
        /// non-random call.
        /// </summary>
        public int LocusIndex;

        public Controller status;
        public GComponent locusAnimationNode;
        public GComponent resourceAnimationNode;
        public GComponent oreAnimationNode;
        public GComponent oreEffectNode;
        public const string URL = "ui://qplaitbvnge3tah9";

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            this.Awake();
        }

        public override void Dispose()
        {
            this.OnDestroy();
            base.Dispose();
        }

        private void Awake()
        {
            // Pooled objects are parked under this component's container transform.
            this._pool = new GObjectPool(this.container.cachedTransform);
            this._objectLocusNodes = new List<ObjectLocusNode>();
            this._incomeCountNodes = new List<IncomeCountNode>();
            this._effectPoolNodes = new List<EffectPoolNode>();
            // LocusUpdate runs every frame from here until OnDestroy removes it, which is why the
            // lists are created first.
            Timers.inst.AddUpdate(LocusUpdate);
        }

        private void OnDestroy()
        {
            // Unregistered first so no update runs against the cleared lists or the cleared pool.
            Timers.inst.Remove(LocusUpdate);
            this._objectLocusNodes.Clear();
            this._incomeCountNodes.Clear();
            this._effectPoolNodes.Clear();
            this._pool.Clear();
        }

        /// <summary>
        /// 创建一个物体节点
        /// </summary>
        /// <param name="startPos"></param>
        /// <param name="objectData"></param>
        /// <param name="pivotAsAnchor"></param>
        /// <returns></returns>
        public ObjectNode CreateObjectNode(Vector2 startPos, ObjectConfig objectData, bool pivotAsAnchor, float scale = 1)
        {
            // ObjectNode is not added to any tracked list; it goes back to the pool only when the
            // locus node carrying it finishes.
            ObjectNode node = this.GetFromPool(ObjectNode.URL) as ObjectNode;
            node.objectData = objectData;
            node.iconNode.url = objectData.FullUrl;
            node.iconNode.visible = true;
            this.resourceAnimationNode.AddChild(node);
            // With pivotAsAnchor the pivot is the centre and acts as the anchor, so startPos
            // places the node's centre; otherwise startPos is the top-left corner.
            if (pivotAsAnchor)
            {
                node.SetPivot(0.5f, 0.5f, true);
            }
            else
            {
                node.SetPivot(0f, 0f);
            }
            node.xy = startPos;
            // Uniform scale on both axes; the default 1 sets the pooled node back to its natural
            // size.
            node.scale = Vector2.one * scale;
            return node;
        }

        /// <summary>
        /// 创建物体的轨迹
        /// </summary>
        /// <param name="objectNode">要应用轨迹的物体</param>
        /// <param name="startPos">开始的位置</param>
        /// <param name="endPos">终点的位置</param>
        /// <param name="random">pos通过随机生成吗</param>
        /// <returns></returns>
        public ObjectLocusNode CreateObjectLocusNode(ObjectNode objectNode, Vector2 startPos, Vector2 endPos, bool random, string locusName = null)
        {
            ObjectLocusNode node = this.GetFromPool("ui://qplaitbvnge3taha") as ObjectLocusNode;
            this.locusAnimationNode.AddChild(node);
            node.obj = objectNode;
            string str;
            if (random)
            {
                str = $"locus{IntConvert.toCCRandomIndex(9) + 1}";
            }
            else
            {
                // LocusIndex is incremented before the modulo, so from 0 successive calls give
                // locus1 through locus9, then locus0 on the tenth call (10 % 10), and the cycle
                // repeats.
                this.LocusIndex++;
                int num = this.LocusIndex % 10;
                str = $"locus{num}";
            }
            // The chosen locus name and the optional locusName are both passed on; the node's
            // isDone later drives its cleanup in LocusUpdate.
            node.Reload(startPos, endPos, str, locusName);
            this._objectLocusNodes.Add(node);
            return node;
        }

        /// <summary>
        /// 创建收益的节点
        /// </summary>
        /// <param name="product"></param>
        /// <param name="index"></param>
        /// <param name="startPos"></param>
        /// <param name="isAdd"></param>
        /// <param name="scale"></param>
        /// <param name="mantoId"></param>
        /// <returns></returns>
        public IncomeCountNode CreateIncomeCountNode(ObjectKeyCount product, int index, Vector2 startPos,
            bool isAdd = true, float scale = 1, int mantoId = 0)
        {
            IncomeCountNode node = this.GetFromPool("ui://qplaitbvnge3tah7") as IncomeCountNode;
            this.oreAnimationNode.AddChild(node);
            // The node gets this component as its pool, the same one its Stop can return it to.
            node.objectPool = this;
            node.position = startPos;
            node.isAdd = isAdd;
            node.Reload(product, index, scale, mantoId);
            _incomeCountNodes.Add(node);
            return node;
        }

        /// <summary>
        /// 创建一个对象池的spone节点
        /// </summary>
        /// <param name="startPos"></param>
        /// <param name="size"></param>
        /// <param name="scale"></param>
        /// <param name="changePivot"></param>
        /// <returns></returns>
        public EffectPoolNode CreateEffectPoolNode(Vector2 startPos, Vector2 size, float scale = 1f, bool changePivot = true)
        {
            EffectPoolNode node = this.GetFromPool(EffectPoolNode.URL) as EffectPoolNode;
            this.oreEffectNode.AddChild(node);
            node.objectPool = this;
            // Shifts the node down by half the given height: startPos (100, 50) with size (40, 80)
            // gives (100, 90).
            node.xy = startPos + new Vector2(0, size.y / 2);
            // Must be set before Reload, because the setter builds the skeleton that Reload plays.
            node.fileName = "eft_ui_206";
            if (changePivot)
            {
                // A centre pivot lets the scale act around the middle; without it the scale
                // argument is ignored and forced to 1.
                node.SetPivot(0.5f, 0.5f);
                node.SetScale(scale, scale);
            }
            else
            {
                node.SetPivot(0f, 0f);
                node.SetScale(1f, 1f);
            }
            node.Reload("ui1");
            _effectPoolNodes.Add(node);
            return node;
        }

        /// <summary>
        /// 轨迹更新
        /// </summary>
        /// <param name="param"></param>
        private void LocusUpdate(object param = null)
        {
            // 处理轨迹
            foreach (ObjectLocusNode node in this._objectLocusNodes)
            {
                // Nodes are only handled inside the loop; removal from the list waits for
                // RemoveAll after it, since changing a List during foreach throws
                // InvalidOperationException.
                if (node.isDone)
                {
                    // The carried object and the locus node are each removed from their layer and
                    // pooled before Stop is called on the locus node.
                    ObjectNode o = node.obj;
                    // Only objects of type resource with key gold call PumpGoldResourceBar before
                    // cleanup.
                    if (o.objectData.Type == "resource" && o.objectData.Key == "gold")
                    {
                        PumpGoldResourceBar();
                    }
                    //移除显示列表
                    this.resourceAnimationNode.RemoveChild(o);
                    //返回对象池
                    this.ReturnToPool(o);
                    //移除显示列表
                    this.locusAnimationNode.RemoveChild(node);
                    //返回对象池
                    this.ReturnToPool(node);
                    node.Stop();
                }
            }
            // 去掉销毁的节点
            this._objectLocusNodes.RemoveAll(x => x.isDone);

            // 处理对象池
            foreach (IncomeCountNode node in _incomeCountNodes)
            {
                // Income nodes are not returned to the pool here; they were given this component
                // as objectPool when created.
                if (node.isDone)
                {
                    node.Stop();
                }
            }
            // 去掉销毁的节点
            this._incomeCountNodes.RemoveAll(x => x.isDone);

            // 处理对象池
            foreach (EffectPoolNode node in _effectPoolNodes)
            {
                // EffectPoolNode.Stop returns the node to this pool, clears its timer and flag and
                // detaches it from its parent.
                if (node.isDone)
                {
                    node.Stop();
                }
            }
            // 去掉销毁的节点
            this._effectPoolNodes.RemoveAll(x => x.isDone);
        }

        /// <summary>
        /// 金币泵的特效
        /// </summary>
        public void PumpGoldResourceBar()
        {
        }

        public GObject GetFromPool(string url)
        {
            GObject obj = _pool.GetObject(url);
            if (obj != null)
            {
                // Pooled objects are made visible again on every handout; a null result is
                // returned as is.
                obj.visible = true;
            }
            return obj;
        }

        public void ReturnToPool(GObject obj)
        {
            _pool.ReturnObject(obj);
        }

        public static LocusAnimationNode CreateInstance()
        {
            return (LocusAnimationNode)UIPackage.CreateObject("CommonUI", "LocusAnimationNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child indices follow the component's layout: 0 locus paths, 1 carried objects, 2
            // income counts, 3 effects, matching the layers the Create methods add to.
            this.status = this.GetControllerAt(0);
            this.locusAnimationNode = (GComponent)this.GetChildAt(0);
            this.resourceAnimationNode = (GComponent)this.GetChildAt(1);
            this.oreAnimationNode = (GComponent)this.GetChildAt(2);
            this.oreEffectNode = (GComponent)this.GetChildAt(3);
        }
    }
}
