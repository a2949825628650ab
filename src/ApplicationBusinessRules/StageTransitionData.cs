using UnityEngine;

namespace ST.Stage.ApplicationBusinessRules
{
    /// <summary>
    /// What a scene transition needs to know of the stage it goes to.
    /// </summary>
    public class StageTransitionData
    {
        public AudioClip aimingStageBGM;
        public StageLightingData atmosphere;
        public GameObject aimingView;
        public PlayerAttackData playerAttackData;
        public StageName stageName;
        public ScoreData scoreData;

        public void SetData(AudioClip aimingStageBGM, StageLightingData atmosphere, StageName stageName, ScoreData scoreData)
        {
            this.aimingStageBGM = aimingStageBGM;
            this.atmosphere = atmosphere;
            this.stageName = stageName;
            this.scoreData = scoreData;
        }
    }

    public enum StageName
    {
        Init,
    }

    public class ScoreData
    {
        public static readonly ScoreData Init = new ScoreData();
    }

    public class PlayerAttackData
    {
    }

    /// <summary>
    /// The lighting of a stage: the ambient intensity and the angles of its directional light.
    /// </summary>
    public class StageLightingData
    {
        public float ambientIntensity;
        public Vector3 lightEulerAngles;
    }
}
