/*
 * Strategies that choose where an AIBall heads next. Each holds the ball it was built for, and its
 * getTarget writes target and targetPos straight into that ball. chooseStrategy builds one per
 * decision, and AIBall.FixedUpdate passes the resulting targetPos to the NavMeshAgent.
 */
using UnityEngine;

public abstract class Ai_Interface {
    protected AIBall entity;

    public Ai_Interface(AIBall v) {
        entity = v;
    }

    public abstract void getTarget();
}

//随机目标
public class Ai_NoTarget : Ai_Interface
{
    public Ai_NoTarget(AIBall v) : base(v) { }

    public override void getTarget() {
        entity.target = null;
        entity.targetPos = Ball.StaticRandomFromMap(entity.transform.position,1,15);
    }
}
//随机目标
public class Ai_Fllow_delay : Ai_Interface
{
    public Ai_Fllow_delay(AIBall v) : base(v) { }
    public override void getTarget() {
        // Picks a random candidate. This is reached only from chooseStrategy when chooseTargets is
        // non-empty.
        int tpIndex = Random.Range(0, entity.chooseTargets.Count);
        entity.target = entity.chooseTargets[tpIndex];
        entity.targetPos = entity.target.transform.position;
    }
}

// 攻击最近目标
public class AI_Attack_Nearest : Ai_Interface {
    public AI_Attack_Nearest(AIBall v) : base(v) { }
    
   public override void getTarget() {
        GameObject rt = null;
        float nearestlen = float.MaxValue;
        Vector3 mypos = entity.transform.position;
        int size = entity.chooseTargets.Count;
        for (int i = 0; i < size; i++) {
            Vector3 isee_op_pos = entity.chooseTargets[i].transform.position;
            // Squared distance orders the targets the same way as distance, without a square root.
            float tmpLen = (isee_op_pos - mypos).sqrMagnitude;
            if (tmpLen < nearestlen) {
                nearestlen = tmpLen;
                rt = entity.chooseTargets[i];
            }
        }
        if (rt != null) {
            entity.target = rt;
            entity.targetPos = entity.target.transform.position;
        }
    }
}

public class AI_SmartAttackNearest : Ai_Interface
{
    public AI_SmartAttackNearest(AIBall v) : base(v) { }
    /// <summary>
    /// Chooses the candidate whose forward direction points most nearly at this ball. Acos of the
    /// dot product gives 0° for one facing straight at it and 180° for one facing away.
    /// </summary>
    public override void getTarget() {
        GameObject rt = null;
        float tAngle = 180;
        Vector3 mypos = entity.transform.position;
        int size = entity.chooseTargets.Count;
        for (int i = 0; i < size; i++) {
            Vector3 tmpFwd = entity.chooseTargets[i].transform.forward;
            Vector3 otherToMe = mypos - entity.chooseTargets[i].transform.position;
            float dot = Vector3.Dot(otherToMe.normalized, tmpFwd);
            float tmpAngle = Mathf.Acos(dot) * Mathf.Rad2Deg;
            // The strict comparison starting from 180 means a candidate at exactly 180° is never
            // taken. If none qualify, target and targetPos stay as they were.
            if (tmpAngle < tAngle) {
                tAngle = tmpAngle;
                rt = entity.chooseTargets[i];
            }
        }
        if (rt != null) {
            entity.target = rt;
            entity.targetPos = entity.target.transform.position;
        }
    }
}
