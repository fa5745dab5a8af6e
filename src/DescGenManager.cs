/*
 * Turns compact description codes into queued DescEntity objects, either directly or through
 * IDescGen generators. addDesc resolves the text with JsonRelatedManager and enqueues the entry on
 * eventInnerDescList. addGenDesc picks a generator and hands it the description index and type.
 * Generators are created on first use from the class data registered with ManagerBase and then
 * reused from descGenMap. Init must run before any of these calls, since it creates the cache and
 * both queues.
 */
using System;
using System.Collections.Generic;
using BDFramework.Mgr;

namespace DistortionMission
{
    public class DescGenManager : ManagerBase<DescGenManager, DescGenAttribute>
    {
        
        /// <summary>
        /// Shared by both getDescGen overloads, so a name and its DescGenEnum value return the same
        /// instance.
        /// </summary>
        private Dictionary<int, IDescGen> descGenMap;
        
        // 序言描述
        public Queue<DescEntity> eventPreDescList;

        // 事件描述，区分出玩家作出决策前的描述和玩家作出决策后的描述的原因是，决策不同，会触发不同的一段描述
        // 例如:C1,C2,D23,1表示，作出决策前的描述是C1,C2,D23；作出决策之后的描述是D1,D2,D3,1
        // 类似于阶段性描述的概念，根据决策顺序生成
        public Queue<DescEntity> eventInnerDescList;

        public override void Init()
        {
            descGenMap = new Dictionary<int, IDescGen>();
            eventPreDescList = new Queue<DescEntity>();
            eventInnerDescList = new Queue<DescEntity>();
        }

        public IDescGen getDescGen(int descGenIndex)
        {
            // An index with no registered class is logged and yields null; a known one is
            // instantiated once with Activator.CreateInstance, which needs a parameterless
            // constructor, and is reused afterwards.
            var classData = GetClassData(descGenIndex);
            
            if (classData == null)
            {
                BDebug.LogError(""+descGenIndex);
                return null;
            }
            else
            {
                if (descGenMap.ContainsKey(descGenIndex))
                {
                    return descGenMap[descGenIndex];
                }
                else
                {
                    var item = Activator.CreateInstance(classData.Type) as IDescGen;

                    descGenMap.Add(descGenIndex,item);
                    return item;
                }
            }
        }
        
        public IDescGen getDescGen(string descGenName)
        {
            
            // Enum.Parse throws for a name outside DescGenEnum, before the registration check
            // below can log it.
            var descGenId = (int)Enum.Parse(typeof(DescGenEnum), descGenName);
            var classData = GetClassData(descGenId);
            
            if (classData == null)
            {
                BDebug.LogError(""+descGenId);
                return null;
            }
            else
            {
                if (descGenMap.ContainsKey(descGenId))
                {
                    return descGenMap[descGenId];
                }
                else
                {
                    var item = Activator.CreateInstance(classData.Type) as IDescGen;

                    descGenMap.Add(descGenId,item);
                    return item;
                }
            }
        }

        public void addGenDesc(string descGenString)
        {
            // Codes look like "[generatorName.]index[@type]": for "Name.12@1" the generator is
            // found by name and asked for index 12 as Emphasis, while "12" alone goes to generator
            // 0 with the one-argument call.
            var descGen_descsArray = descGenString.Split('.');
            IDescGen descGen = null;
            string[] descIndexGenIdSplit = null;
            if (descGen_descsArray.Length == 1)
            {
                descGen = getDescGen(0);
                descIndexGenIdSplit = descGen_descsArray[0].Split('@');
            }
            else
            {
                descGen = getDescGen(descGen_descsArray[0]);
                descIndexGenIdSplit = descGen_descsArray[1].Split('@');
            }
            
            
            if (descIndexGenIdSplit.Length == 1)
            {
                descGen.getDescGen(int.Parse(descIndexGenIdSplit[0]));
            }
            else if(descIndexGenIdSplit[1].Equals("0"))
            {
                descGen.getDescGen(int.Parse(descIndexGenIdSplit[0]),(int)DescType.Phenomenon);
            }
            else if(descIndexGenIdSplit[1].Equals("1"))
            {
                descGen.getDescGen(int.Parse(descIndexGenIdSplit[0]),(int)DescType.Emphasis);
            }
        }
        
        public void addDesc(string descIdString)
        {
            // The number after '@' is cast straight to DescType and the text comes from
            // JsonRelatedManager: "C1@2" looks up C1 with type 2, and "X.C1" looks up C1 with X as
            // the first argument and the Phenomenon default. Parts after a second '.' are ignored,
            // and a non-numeric type throws in int.Parse.
            var descGenSplit = descIdString.Split('.');
            if(descGenSplit.Length == 1)
            {
                var descSplit = descGenSplit[0].Split('@');
                if (descSplit.Length == 1)
                {
                    // 描述默认的类型是Phenomenon
                    var desc = JsonRelatedManager.Inst.getAString(descSplit[0]);
                    eventInnerDescList.Enqueue(new DescEntity(desc));
                }
                else
                {
                    var desc = JsonRelatedManager.Inst.getAString(descSplit[0]);
                    eventInnerDescList.Enqueue(new DescEntity(desc,(DescType)int.Parse(descSplit[1])));
                }
            }
            else
            {
                var descSplit = descGenSplit[1].Split('@');
                if (descSplit.Length == 1)
                {
                    // 描述默认的类型是Phenomenon
                    var desc = JsonRelatedManager.Inst.getAString(descGenSplit[0],descSplit[0]);
                    eventInnerDescList.Enqueue(new DescEntity(desc));
                }
                else
                {
                    var desc = JsonRelatedManager.Inst.getAString(descGenSplit[0],descSplit[0]);
                    eventInnerDescList.Enqueue(new DescEntity(desc,(DescType)int.Parse(descSplit[1])));
                }
            }
            
        }

        
    }
}
