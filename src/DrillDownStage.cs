/*
 * Holds one step of a drill-down: its StageType, the DBParameter data for that step, a caption and
 * a hierarchy string, all exposed as plain read-write properties.
 */
using Bralerio.Shared;

namespace Bralerio.Shared.VMGold.VMPLife
{
    public class DrillDownStage
    {
        private StageType stage;
        private string stageCaption = "";
        private DBParameter fieldData;
        private string stageHierarchy = "";

        public DrillDownStage()
        {
        }

        /// <summary>
        /// The caption is not taken here, so it stays an empty string until it is set. The
        /// parameterless constructor leaves stage at its enum default and fieldData null.
        /// </summary>
        public DrillDownStage(StageType stage, DBParameter fieldData, string stageHierarchy)
        {
            this.stage = stage;
            this.fieldData = fieldData;
            this.stageHierarchy = stageHierarchy;
        }

        public StageType Stage
        {
            get { return stage; }
            set { stage = value; }
        }

        public DBParameter FieldData
        {
            get { return fieldData; }
            set { fieldData = value; }
        }

        public string StageCaption
        {
            get { return stageCaption; }
            set { stageCaption = value; }
        }

        public string StageHierarchy
        {
            get { return stageHierarchy; }
            set { stageHierarchy = value; }
        }
    }
}
