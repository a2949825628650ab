/*
 * Keeps a lighting manager and one set of stage lighting data from construction, then applies that
 * data through the manager whenever Play is called.
 */
using ST.Stage.ApplicationBusinessRules;

namespace ST.Stage.InterfaceAdapters
{
    /// <summary>
    /// 汎用的なライティングを管理するプレゼンター
    /// </summary>
    public class LightingPresenter
    {
        LightingManager _lightingManager; //ライティング
        StageLightingData _stageLightingData; //ライティングのデータ

        public LightingPresenter(LightingManager lightingManager, StageLightingData stageLightingData)
        {
            _lightingManager = lightingManager;
            _stageLightingData = stageLightingData;
        }

        /// <summary>
        /// Each call hands the same stored data to the manager again.
        /// </summary>
        public void Play()
        {
            //ステージのライティングをかける
            _lightingManager.Play(_stageLightingData);
        }
    }
}
