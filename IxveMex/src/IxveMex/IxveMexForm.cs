/*
 * Edits gesture records kept as .sgs files under Documents\IxveMex. The combo box lists them, and
 * choosing one loads its mask and marks into shemaMenControl1, which then feeds the skeleton view
 * xnaVisual1, the navigation panel (both share one SceletonProject) and the code generator. Static
 * events raised by ShemaMenControl and CodeGeneratorControl call back into the form to sync the
 * play pointer, selection range, new marks and the bone trace. UpdateTrace takes the first
 * selected bone and the selection mode, sets the bone pair, draws the arm and has the code
 * generator analyse that trace. Toolbar actions open RecorderForm, overwrite, save as new or
 * delete a record, and the form closes on load when the license check fails.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DorroDex;
using GestureLibrary.Api;
using Microsoft.Xna.Framework;
using System.IO;
using GestureLibrary.Utils;
using IxveMex.Utils;
using Licensing;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using BoundingBox = Microsoft.Xna.Framework.BoundingBox;

namespace IxveMex
{
    /// <summary>
    /// Программа для создания, анализа жестов.
    /// </summary>
    public sealed partial class IxveMexForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set to true once SetNewMarksTarget has applied a new set of marks.
        /// </summary>
        private bool readyAnaliz;

        /// <summary>
        /// Конструктор
        /// </summary>
        public IxveMexForm()
        {
            // Must run first: every control used below is created here.
            InitializeComponent();
            
            xnaVisual1.Project = new SceletonXNA.SceletonProject();
            // Both views get the same SceletonProject instance, so center, trajectory and
            // selection set on xnaVisual1.Project are seen by the navigation panel too.
            navigateXNAControl1.Project = xnaVisual1.Project as SceletonXNA.SceletonProject;

            // Fills the list without selecting anything, so no record is opened at startup.
            UpdateComboRecords();
            // These handlers are static events, so any ShemaMenControl or CodeGeneratorControl
            // raising them reaches this form.
            DorroDex.ShemaMenControl.UpdateSceletonTarget += UpdateSceletonTarget;
            DorroDex.ShemaMenControl.UpdateCodeGeneratorTarget += UpdateCodeGeneratorTarget;
            DorroDex.ShemaMenControl.SetNewMarksTarget += SetNewMarksTarget;
            DorroDex.ShemaMenControl.UpdateSelectionTarget += UpdateSelectionTarget;

            CodeGeneratorControl.ChangeMaskSelectTarget += ChangeMaskSelectTarget;
            CodeGeneratorControl.UpdateCodeGeneratorTarget += UpdateCodeGeneratorTarget;
        }
        
        /// <summary>
        /// Преобразование вектора.
        /// </summary>
        public static Vector3 ConvertVector3(GestureLibrary.Utils.Vector3 vector)
        {
            // Copies X, Y and Z one by one from the gesture library vector into an XNA vector.
            return new Microsoft.Xna.Framework.Vector3(vector.X, vector.Y, vector.Z);
        }
        /// <summary>
        /// Включить генерацию кода.
        /// </summary>
        public void UpdateCodeGeneratorTarget(bool enableCodeGen)
        {
            (xnaVisual1.Project as SceletonXNA.SceletonProject).SetDrawArm(SceletonXNA.SceletonProject.Arm.none, senseJointType.ShoulderCenter, senseJointType.ShoulderCenter, null);
            // The arm drawing is cleared first; UpdateTrace then redraws it if bones are still
            // selected, so turning generation off still leaves the trace and arm current.
            codeGeneratorControl.Enabled = enableCodeGen;
            UpdateTrace();
        }
        /// <summary>
        /// Получаем новые марки.
        /// </summary>
        public void SetNewMarksTarget(IMark[] marks)
        {
            // Reuses the control's current mask; mask.Seat is read inside, so a mask must already
            // be loaded.
            setupParameters(shemaMenControl1.Mask, marks);
            textBoxExName.Text = StringTable.GetString(7167);
            readyAnaliz = true;
        }
        /// <summary>
        /// Обновление источника захвата
        /// </summary>
        public void UpdateSceletonTarget()
        {
            (xnaVisual1.Project as SceletonXNA.SceletonProject).PlayPointer = shemaMenControl1.PlayPointer;
            // Mask and current mark are re-read after the pointer is copied so the view shows the
            // frame at the new position; Invalidate forces the redraw.
            xnaVisual1.Mask = shemaMenControl1.FillMaskSceleton();
            IMark mark = shemaMenControl1.GetCurrentMark();
            xnaVisual1.Set(mark);
            xnaVisual1.Invalidate();
        }
        /// <summary>
        /// Вставляем жест с сенсора.
        /// </summary>
        private void sensorAddAction_Click(object sender, EventArgs e)
        {
            // Shown modally; SavedRecord is read only after the dialog closes, and the form is
            // disposed afterwards because ShowDialog does not dispose it.
            RecorderForm rec = new RecorderForm();
            rec.ShowDialog();
            if (rec.SavedRecord != "")
            {
                // Selecting the new name fires comboBox_SelectedIndexChanged, which opens the
                // just-recorded gesture.
                UpdateComboRecords(rec.SavedRecord);
            }
            rec.Dispose();
        }
        /// <summary>
        /// Обновляем выпадающий список.
        /// </summary>
        private void UpdateComboRecords(string name)
        {
            // The list is rebuilt first so a just-saved file can be found; a name not in the
            // folder leaves nothing selected.
            UpdateComboRecords();
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                string nm = comboBox.Items[i] as string;
                if (nm == name)
                {
                    // Setting SelectedIndex raises SelectedIndexChanged, which loads the record.
                    comboBox.SelectedIndex = i;
                    break;
                }
            }
        }
        /// <summary>
        /// Обновляем выпадающий список.
        /// </summary>
        private void UpdateComboRecords()
        {
            // Clearing can reset the selection to -1; the change handler ignores negative indices.
            comboBox.Items.Clear();
            // Lists only Documents\IxveMex. If the folder is missing, the list stays empty.
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\IxveMex";
            DirectoryInfo directory = new DirectoryInfo(dir);
            if (directory.Exists)
            {
                FileInfo[] files = directory.GetFiles();
                for(int i=0; i<files.Length; i++)
                {
                    // The comparison is case-sensitive, so a file ending in ".SGS" is not listed.
                    if (files[i].Extension == ".sgs")
                    {
                        // Drops the last four characters, the ".sgs" extension: "wave.sgs" becomes
                        // "wave".
                        string s = files[i].Name.Substring(0, files[i].Name.Length - 4);
                        comboBox.Items.Add(s);
                    }
                }
            }
        }
        /// <summary>
        /// Вычисляем куб axis-aligned grid для всего жеста.
        /// </summary>
        public BoundingBox CalkBoxForScene(IMark[] marks)
        {
            // With no marks the loop never runs and the default box, both corners at zero, is
            // returned.
            BoundingBox res = new BoundingBox();
            bool first = true;
            for (int i = 0; i < marks.Length; i++)
            {
                Vector3 min = ConvertVector3(marks[i].CalkBoundingBox(shemaMenControl1.Seat).Min);
                Vector3 max = ConvertVector3(marks[i].CalkBoundingBox(shemaMenControl1.Seat).Max);
                BoundingBox bx = new BoundingBox(min, max);
                if (first)
                {
                    res = bx;
                    first = false;
                }
                else
                {
                    // Merging takes the per-axis min and max: boxes (0,0,0)-(1,1,1) and
                    // (-1,0.5,0)-(0.5,2,1) give (-1,0,0)-(1,2,1).
                    res = BoundingBox.CreateMerged(res, bx);
                }
            }
            return res;
        }
        /// <summary>
        /// Задействуем там где был выбран в комбо бос новый жест.
        /// </summary>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int sel = comboBox.SelectedIndex;
            if (sel >= 0)
            {
                (xnaVisual1.Project as SceletonXNA.SceletonProject).SetDrawArm(SceletonXNA.SceletonProject.Arm.none, senseJointType.ShoulderCenter, senseJointType.ShoulderCenter, null);
                // The list item is the file name without extension, which openRecord turns back
                // into a path.
                string record = comboBox.Items[sel].ToString();
                // Clears the status text that SetNewMarksTarget sets.
                textBoxExName.Text = "";
                openRecord(record);
            }
        }
        /// <summary>
        /// Открываем предопределенную запись.
        /// </summary>
        private void openRecord(string record)
        {
            
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\IxveMex";
            string str = Path.Combine(dir, record + ".sgs");
            FileInfo fileInfo = new FileInfo(str);
            if (fileInfo.Exists)
            {
                // The mask is loaded first; if the file is missing or the mask comes back null,
                // nothing changes and the previous gesture stays shown.
                EditorMotionLibrary.MaskSceleton mask = EditorMotionLibrary.StoridgeRecords.maskLoadInfo(str);
                if (mask != null)
                {
                    setupParameters(mask, EditorMotionLibrary.StoridgeRecords.Load(str).ToArray());
                    // Enables editing controls; the code generator stays disabled until
                    // UpdateCodeGeneratorTarget turns it on.
                    setFormState(true);
                    codeGeneratorControl.NameGesture = record;
                    UpdateTrace();
                }
            }
        }
        /// <summary>
        /// Разрешить или запретить действия. В зависимости от результатов.
        /// </summary>
        private void setFormState(bool state)
        {
            // Whatever the state, the code generator is switched off here; only
            // UpdateCodeGeneratorTarget enables it.
            shemaMenControl1.Enabled = state;
            codeGeneratorControl.Enabled = false;
            navigateXNAControl1.Enabled = state;
            timePointerToolStripButton.Enabled = state;
            markerToolStripSplitButton.Enabled = state;
        }
        /// <summary>
        /// Установить новый жест в программе
        /// </summary>
        private void setupParameters(EditorMotionLibrary.MaskSceleton mask, IMark[] marks)
        {
            // Mask, Seat and PlayMarks are assigned before the lines below read the current mark
            // and the filled mask back from the control.
            shemaMenControl1.Mask = mask;
            shemaMenControl1.Seat = mask.Seat;
            shemaMenControl1.PlayMarks = marks;
            // The scene center is the center of all marks' points, computed with the seat flag.
            Vector3 center = ConvertVector3(GestureUtils.CalkCenterArrayPoints(shemaMenControl1.PlayMarks, mask.Seat));
            IMark mark = shemaMenControl1.GetCurrentMark();
            xnaVisual1.Mask = shemaMenControl1.FillMaskSceleton();
            (xnaVisual1.Project as SceletonXNA.SceletonProject).Center = center;
            (xnaVisual1.Project as SceletonXNA.SceletonProject).Seat = mask.Seat;
            xnaVisual1.Set(mark);
            (xnaVisual1.Project as SceletonXNA.SceletonProject).SetTrajectory(shemaMenControl1.PlayMarks);
            (xnaVisual1.Project as SceletonXNA.SceletonProject).Box = CalkBoxForScene(shemaMenControl1.PlayMarks);
        }
        /// <summary>
        /// Обновить трассу для выбранных костей.
        /// </summary>
        private void UpdateTrace()
        {
            // Cleared before the null check, so with no gesture loaded the generator shows no
            // stale trace.
            codeGeneratorControl.clearTrace();
            IMark[] marks = shemaMenControl1.PlayMarks;
            if (marks == null)
            {
                return;
            }
            // Only selected[0] is used below; extra selected bones are ignored.
            senseJointType[] selected = EditorMotionLibrary.MaskSceleton.GetSelectedBones(shemaMenControl1.FillMaskSceleton());
            ShemaMenControl.ModeSelect mode = shemaMenControl1.Mode;
            navigateXNAControl1.OnArm(mode);
            // With no bone selected, the arm drawing and bone pair keep their earlier values.
            if (selected.Length > 0)
            {
                (xnaVisual1.Project as SceletonXNA.SceletonProject).SetDrawArm(SceletonXNA.SceletonProject.Arm.none, senseJointType.ShoulderCenter, senseJointType.ShoulderCenter, null);
                // Resets drawing and the bone pair so a mode with no match below leaves
                // ShoulderCenter for both.
                shemaMenControl1.MainBone = shemaMenControl1.AppBone = senseJointType.ShoulderCenter;
                // twoSelect pairs the bone with its mirror, e.g. a left joint with the matching
                // right one, and draws both arms.
                if (mode == ShemaMenControl.ModeSelect.twoSelect)
                {
                    senseJointType mirrorBone = selected[0].FindSymmetricBone();
                    (xnaVisual1.Project as SceletonXNA.SceletonProject).SetDrawArm(SceletonXNA.SceletonProject.Arm.symmetric, selected[0], mirrorBone, marks);
                    shemaMenControl1.MainBone = selected[0];
                    shemaMenControl1.AppBone = mirrorBone;
                }
                // bodySelect draws the bone relative to ShoulderCenter.
                if (mode == ShemaMenControl.ModeSelect.bodySelect)
                {
                    (xnaVisual1.Project as SceletonXNA.SceletonProject).SetDrawArm(SceletonXNA.SceletonProject.Arm.body, selected[0], senseJointType.ShoulderCenter, marks);
                    shemaMenControl1.MainBone = selected[0];
                    shemaMenControl1.AppBone = senseJointType.ShoulderCenter;
                }
                // oneSelect sets the bones but draws no arm, as the reset above left Arm.none.
                if (mode == ShemaMenControl.ModeSelect.oneSelect)
                {
                    shemaMenControl1.MainBone = selected[0];
                    shemaMenControl1.AppBone = senseJointType.ShoulderCenter;
                }
                // Runs after MainBone and AppBone are set so the printed info uses the new pair.
                shemaMenControl1.PrintMarkInfo();

                // The code generator gets the same bone pair as the one just set on
                // shemaMenControl1.
                if (mode == ShemaMenControl.ModeSelect.oneSelect)
                {
                    codeGeneratorControl.analizTrace(marks, selected[0], senseJointType.ShoulderCenter);
                }
                if (mode == ShemaMenControl.ModeSelect.twoSelect)
                {
                    senseJointType mirrorBone = selected[0].FindSymmetricBone();
                    codeGeneratorControl.analizTrace(marks, selected[0], mirrorBone);
                }
                if (mode == ShemaMenControl.ModeSelect.bodySelect)
                {
                    codeGeneratorControl.analizTrace(marks, selected[0], senseJointType.ShoulderCenter);
                }
            }
        }
        /// <summary>
        /// Смена выбора маски кости.
        /// </summary>
        public void ChangeMaskSelectTarget(int start, int end)
        {
            // Forwards the range chosen in the code generator to the schema control.
            this.shemaMenControl1.ChangeMaskSelectTarget(start, end);
        }
        /// <summary>
        /// Обновление границы выделения.
        /// </summary>
        public void UpdateSelectionTarget()
        {
            (xnaVisual1.Project as SceletonXNA.SceletonProject).StartSelection = this.shemaMenControl1.getSeletedIndexes(true);
            (xnaVisual1.Project as SceletonXNA.SceletonProject).EndSelection = this.shemaMenControl1.getSeletedIndexes(false);
            xnaVisual1.Invalidate();
        }
        /// <summary>
        /// Перезаписать текущий жест.
        /// </summary>
        private void breakLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs for modifyToolStripMenuItem clicks.
            CutLineAction();
        }
        /// <summary>
        /// Выделить и записать новый жест.
        /// </summary>
        private void saveMarkersAction_Click(object sender, EventArgs e)
        {
            // Runs for deleteMarkersAction menu clicks; with nothing loaded there is nothing to
            // save.
            if (shemaMenControl1.PlayMarks == null)
            {
                return;
            }
            string curDir = EditorMotionLibrary.StoridgeRecords.CreateRecordDirectory();
            string fileName = EditorMotionLibrary.StoridgeRecords.CreateRecordName();
            saveFileDialog1.InitialDirectory = curDir;
            saveFileDialog1.Filter = "gestures files (*.sgs)|*.sgs";
            saveFileDialog1.FileName = fileName;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Stores current marks and seat flag as a new record at the path the user chose.
                EditorMotionLibrary.StoridgeRecords.AddNewRecord(shemaMenControl1.PlayMarks, shemaMenControl1.Seat, saveFileDialog1.FileName);
                // The list reads only Documents\IxveMex, so a file saved to another folder is
                // not reselected.
                UpdateComboRecords(Path.GetFileNameWithoutExtension(saveFileDialog1.FileName));
                textBoxExName.Text = "";
            }
        }

        /// <summary>
        /// Runs for the main part of markerToolStripSplitButton.
        /// </summary>
        private void modifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CutLineAction();
        }

        /// <summary>
        /// Overwrites the file of the selected list entry with the current marks and mask; without
        /// a loaded gesture or a selection it does nothing.
        /// </summary>
        private void CutLineAction()
        {
            if (shemaMenControl1.PlayMarks == null)
            {
                return;
            }

            int sel = comboBox.SelectedIndex;
            if (sel >= 0)
            {
                string curDir = EditorMotionLibrary.StoridgeRecords.CreateRecordDirectory();
                // The path is built from the record directory and the list name plus ".sgs".
                string fileName = curDir + comboBox.Items[sel].ToString() + ".sgs";
                EditorMotionLibrary.StoridgeRecords.ReWrite(shemaMenControl1.PlayMarks, shemaMenControl1.MaskSceleton(), fileName);
                textBoxExName.Text = "";
            }
        }
        /// <summary>
        /// Удалить жест
        /// </summary>
        private void deleteMarkersAction_Click(object sender, EventArgs e)
        {
            // Runs for timePointerToolStripButton clicks; without a selection nothing is deleted.
            int sel = comboBox.SelectedIndex;
            if (sel >= 0)
            {
                string curDir = EditorMotionLibrary.StoridgeRecords.CreateRecordDirectory();
                string fileName = curDir + comboBox.Items[sel].ToString() + ".sgs";
                FileInfo file = new FileInfo(fileName);
                if (file.Exists)
                {
                    file.Delete();
                }
                // Disables the editing controls and clears marks, current mark and trajectory so
                // nothing still points at the deleted record.
                setFormState(false);
                shemaMenControl1.PlayMarks = null;
                xnaVisual1.Set(null);
                (xnaVisual1.Project as SceletonXNA.SceletonProject).SetTrajectory(null);
                UpdateComboRecords();
                // Leaves the list unselected so no record is opened until the user picks one.
                comboBox.SelectedIndex = -1;
            }
        }
        /// <summary>
        /// Закрываем программу.
        /// </summary>
        private void exitAction_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void IxveMexForm_Load(object sender, EventArgs e)
        {
            // Initialization must come before the check; a failed check closes the form while it
            // loads.
            LicenseManager.InitializeLicense();
            if (!LicenseManager.CheckLicense())
            {
                this.Close();
            }
        }
    }
}
