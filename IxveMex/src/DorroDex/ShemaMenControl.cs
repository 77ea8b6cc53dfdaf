/*
 * Steps through an array of skeleton marks, lets the user pick a frame range with a two-thumb
 * selector and trim the array to it, and builds a joint mask from twenty checkboxes. Loading marks
 * through PlayMarks resets the pointer, progress bar, thumbs and labels. The step buttons, the 50
 * ms timer and the bar then move _PlayPointer, and each move goes through UpdateSceleton, which
 * raises MarkTarget when there is a mark, rewrites the joint label, then raises
 * UpdateSceletonTarget. Checkbox changes go through UpdateCreateMask, where modes other than
 * anySelect clear the other boxes first, and the setters share _EvenControl to silence those
 * handlers while code changes boxes. All events are static, so every instance of the control
 * raises them to the same subscribers.
 */
#region Using Directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Xna.Framework;

using GestureLibrary.Api;
using GestureLibrary.Utils;
using GestureLibrary.AnalizatorRealTime;
using EditorMotionLibrary;
using CustomRangeSelectorControl;
using Licensing;

using Vector3 = Microsoft.Xna.Framework.Vector3;
using Vector2 = GestureLibrary.Utils.Vector2;

#endregion

namespace DorroDex
{
	/// <summary>
	/// Управление схемой. Включение/выключение сочленений, 
	/// режим выбора сочленений, воспроизведение маркерных точек.
	/// </summary>
	public sealed class ShemaMenControl : UserControl
	{
		/// <summary>
		/// Null until the first non-null assignment through PlayMarks. The setter ignores null, so
		/// once loaded the field is never set back to null.
		/// </summary>
		private IMark[]         _PlayMarks  = null;    // Марки для воспроизведения
		/// <summary>
		/// Read by GetCenter and by MaskSceleton(), which copies it onto each new mask.
		/// </summary>
		private bool            _Seat       = false;   // true - для сидящих

		/// <summary>
		/// Index into _PlayMarks. Stepping keeps it below Length, but the bar and the public setter
		/// can also write it, so readers go through GetCurrentMark, which clamps the top end.
		/// </summary>
		private int     _PlayPointer = 0;     // Дискретное время воспроизведения
		/// <summary>
		/// Holds only the last object given to the Mask setter. User checkbox edits do not update
		/// it. MaskSceleton() reads the boxes instead.
		/// </summary>
		private MaskSceleton _Mask   = null;  // Маска скелета

		// События 
		public static event UpdateCodeGeneratorHandler UpdateCodeGeneratorTarget;
		/// <summary>
		/// Carries no data. Handlers read state through public members such as GetCurrentMark or
		/// MaskSceleton.
		/// </summary>
		public static event UpdateSceletonHandler UpdateSceletonTarget;

		/// <summary>
		/// Set around code-driven Checked changes in the PlayMarks and Mask setters and in
		/// UpdateCreateMask. While it is true, UpdateCreateMask returns at once.
		/// </summary>
		private bool  _EvenControl = false;  //Событиевой контрол или нет

		// События printMarkInfo
		public static event MarkHandler          MarkTarget;
		// Отправка получившихся марок на внешний обработчик
		public static event SetNewMarksHandler   SetNewMarksTarget;

		// Зацикленное воспроизведение
		private bool  bLoop = false;
		                                   
		// Режим выбора марок
		public enum ModeSelect { anySelect = 1, oneSelect = 2, twoSelect = 3, bodySelect = 4 };
		/// <summary>
		/// Written only by ModeSelectorChanged, from the four radModeXxx buttons.
		/// </summary>
		private ModeSelect _ModeSel = ModeSelect.anySelect;
		
		// Вспомогательные переменные для точек воспроизведения роликом мыши
		private float _OldStart = 0;
		private float _OldEnd   = 0;

		// Главная и вспомогательная кости
		private senseJointType _MainBone;
		/// <summary>
		/// When both this and _MainBone differ from End, ChangeMarkTarget shows the distance and
		/// angles between the two joints.
		/// </summary>
		private senseJointType _AppBone;

		
		/// <summary>
		/// Конструктор
		/// </summary>
		public ShemaMenControl()
		{
			// Must come first, because every later step reads or writes controls created here. The
			// CheckedChanged handlers are attached here too, so later Checked changes raise them.
			InitializeComponent();
			// Runs while the mode is still anySelect, so ClearAll unchecks the boxes the designer
			// pre-checked. Each change raises its own CheckedChanged handler.
			ModeSelectorChanged();
            // End means no joint is chosen. ChangeMarkTarget shows joint details only for joints
            // other than End.
            MainBone = senseJointType.End;
			AppBone  = senseJointType.End;
		}
		
		//--------- Выборка операций - работы со схемой
		#region public
		
		//************************************
		//
		//     А Т Р И Б У Т Ы
		//
		//************************************
		
		/// <summary>
		/// Марки для записи - воспроизведения
		/// </summary>
		public IMark[] PlayMarks
		{
			get { return _PlayMarks; }
			set
			{
				// A null value leaves the current marks, pointer and thumbs as they were.
				if(value == null) 
					return;

				// StopPlay works on the previous array. On the first assignment that array is
				// null, so it returns without resetting the bar or the loop flag.
				StopPlay();     _PlayMarks = value; _PlayPointer = 0;
				// Shows "0 / Length", for example "0 / 200" for 200 marks.
				FormUpdatePlayIndex();
				
				// The bar can reach Length, one past the last index. GetCurrentMark clamps that to
				// the last mark.
				barProgress.Maximum = _PlayMarks.Length;
				// Maximum is set before Value, so 0 is in range for any Length, including an empty
				// array where Maximum becomes 0.
				barProgress.Value  = 0;
				
				// Puts the thumbs at both ends, so the selection covers indexes 0 to Length.
				myThumbMarks.fThumb1Point = 0;
				// fRightCol is the thumb coordinate that getSeletedIndexes maps to index Length.
				myThumbMarks.fThumb2Point = myThumbMarks.fRightCol;
				myThumbMarks.Invalidate();
				// With 200 marks the label reads "0 - 200": thumb 2 at fRightCol gives 200 *
				// fRightCol / fRightCol.
				LblSelecState.Text = getSeletedIndexes(true) + 
					" - " + getSeletedIndexes(false);

				// Outside anySelect, all boxes are cleared. _EvenControl keeps each cleared box
				// from rerunning UpdateCreateMask.
				if( _ModeSel != ModeSelect.anySelect )
				{
					_EvenControl = true;  								
					ClearAll();
					_EvenControl = false;
				}

			} // set
		} // PlayMarks

		/// <summary>
		/// Положение сидя: скрывает часть сочленений в шаблоне
		/// </summary>
		public bool Seat
		{
			get { return _Seat; }
			set
			{
				// Only the flag and box visibility change. No event is raised and no Checked state
				// changes.
				_Seat = value;
				ToggleSeatCheckBoxes(_Seat);
			} // set
		} // Seat

		/// <summary>
		/// Дискретное время воспроизведения
		/// </summary>
		public int PlayPointer
		{
			get { return _PlayPointer; }
			// No clamping, and no update to the bar, the label or the skeleton. The value takes
			// effect on the next GetCurrentMark call or step.
			set { _PlayPointer = value; }
		} // PlayPointer

		//************************************
		//
		// М Е Т О Д Ы   ( public )
		//
		//************************************
		

		/// <summary>
		/// Проверка, имеются ли данные для воспроизведения
		/// </summary>
		/// <returns></returns>
		public bool IsMarksOk()
		{
			// One or two marks count as no data. Playback, stepping and joint info all ignore such
			// arrays.
			if( (_PlayMarks != null) && (_PlayMarks.Length > 2) )
				return true;
			return false;
		} // IsMarksOk
		
		/// <summary>
		/// Выдает ТЕКУЩУЮ позицию марки
		/// </summary>
		/// <returns></returns>
		public IMark GetCurrentMark()
		{                                  
			if( IsMarksOk() )
			{   
				// Any pointer at or past the last index returns the last mark, including the value
				// Length that the bar can give.
				if(_PlayPointer >= (_PlayMarks.Length-1))
					return _PlayMarks[(_PlayMarks.Length-1)];

				return _PlayMarks[_PlayPointer]; 
			} // if
			// Null for a missing or short array. PrintMarkInfo relies on this to skip MarkTarget
			// and clear the label.
			return null;
		} // GetCurrentMark

		/// <summary>
		/// Copies X, Y and Z into an XNA Vector3, whose subtraction and Length are used by
		/// ChangeMarkTarget.
		/// </summary>
		public static Vector3 ConvertVector3(GestureLibrary.Utils.Vector3 vector)
		{
			return new Vector3(vector.X,vector.Y,vector.Z);
		} // ConvertVector3

		/// <summary>
		/// Выдает центр маркерных точек
		/// </summary>
		/// <returns></returns>
		public Vector3 GetCenter()
		{
			if( IsMarksOk() )
			{ 
				// The library gets the whole array and the Seat flag.
				GestureLibrary.Utils.Vector3 point = GestureUtils.CalkCenterArrayPoints( _PlayMarks, Seat );
				
				return ConvertVector3(point);
			} 
			// Returned whenever IsMarksOk fails, so callers cannot tell that case from a center at
			// the origin.
			return Vector3.Zero;
		} // GetCenter
		
		/// <summary>
		/// Отключает и включает чекбоксы для сидящего положения
		/// </summary>
		/// <param name="bIsSeat"></param>
		private void ToggleSeatCheckBoxes( bool bIsSeat )
		{
			// Only visibility changes. Hidden boxes keep their checked state, and MaskSceleton()
			// still reads it.
			bool bChecksCriterion = !( bIsSeat );

			chkLeftKnee.Visible      = bChecksCriterion;
			chkLeftWrist.Visible     = bChecksCriterion;
			chkSpine.Visible         = bChecksCriterion;
			chkShoulderLeft.Visible  = bChecksCriterion;
			chkShoulderRight.Visible = bChecksCriterion;
			chkHipLeft.Visible       = bChecksCriterion;
			chkHipRight.Visible      = bChecksCriterion;
			chkElbowLeft.Visible     = bChecksCriterion;
			chkElbowRight.Visible    = bChecksCriterion;
			chkHipCenter.Visible     = bChecksCriterion;
		}

        #region Setters from UI

        /// <summary>
		/// Маска скелета
		/// </summary>
		public MaskSceleton Mask
		{
			// Null before any assignment.
			get { return _Mask; }
			set
			{
				// Null is ignored, and the boxes keep their state.
				if(value == null) 
					return;
				
				// Stops the Checked assignments below from rerunning UpdateCreateMask and raising
				// events for every box.
				_EvenControl = true;

				// Indexes 0 to 19 of Bones are read below, so Bones must hold at least 20 entries.
				_Mask = value;
				// A zero byte means checked. Bones index i pairs with the i-th checkbox argument
				// in MaskSceleton(), so keep the two orders in step.
				chkLeftKnee.Checked  = (_Mask.Bones[0] == 0);
				chkLeftWrist.Checked = (_Mask.Bones[1] == 0);
				chkRightKnee.Checked = (_Mask.Bones[2] == 0);
				chkRightWrist.Checked= (_Mask.Bones[3] == 0);
				chkLeftHand.Checked  = (_Mask.Bones[4] == 0);
				chkLeftFoot.Checked  = (_Mask.Bones[5] == 0);
				chkLeftHip.Checked   = (_Mask.Bones[6] == 0);
				chkRightHand.Checked = (_Mask.Bones[7] == 0);
				chkRightFoot.Checked = (_Mask.Bones[8] == 0);
				chkRightHip.Checked  = (_Mask.Bones[9] == 0);
				chkHead.Checked = (_Mask.Bones[10] == 0);
				chkNeck.Checked = (_Mask.Bones[11] == 0);
 				chkSpine.Checked = (_Mask.Bones[12] == 0);
				chkShoulderLeft.Checked = (_Mask.Bones[13] == 0);
				chkShoulderRight.Checked = (_Mask.Bones[14] == 0);
				chkHipLeft.Checked = (_Mask.Bones[15] == 0);
				chkHipRight.Checked = (_Mask.Bones[16] == 0);
				chkElbowLeft.Checked = (_Mask.Bones[17] == 0);
				chkElbowRight.Checked = (_Mask.Bones[18] == 0);
				chkHipCenter.Checked = (_Mask.Bones[19] == 0);

				// No UpdateSceletonTarget or UpdateCodeGeneratorTarget is raised for this
				// assignment. Subscribers learn of the new boxes only on the next user change or
				// step.
				_EvenControl = false;
			}
		} // Mask
		
		#region Big Settings

		/// <summary>
		/// Выдает созданный объект маски
		/// </summary> 
		/// <returns></returns>
		public MaskSceleton MaskSceleton()
		{
			// Argument order must match the Bones indexes read by the Mask setter. No fingers are
			// set.
			MaskSceleton retMask = new MaskSceleton(chkLeftKnee.Checked,
				chkLeftWrist.Checked,
				chkRightKnee.Checked,
				chkRightWrist.Checked,
				chkLeftHand.Checked,
				chkLeftFoot.Checked,
				chkLeftHip.Checked,
				chkRightHand.Checked,
				chkRightFoot.Checked,
				chkRightHip.Checked,
				chkHead.Checked,
				chkNeck.Checked,
				chkSpine.Checked,
				chkShoulderLeft.Checked,
				chkShoulderRight.Checked,
				chkHipLeft.Checked,
				chkHipRight.Checked,
				chkElbowLeft.Checked,
				chkElbowRight.Checked,
				chkHipCenter.Checked,
				FingerType.Undef,
				FingerType.Undef);

			// Seat is set after construction and is not passed to the constructor.
			retMask.Seat = Seat;
			return retMask;
		} // MaskSceleton

		/// <summary>
		/// Выдает созданный байтовый массив маски
		/// </summary>
		/// <returns></returns>
		public byte[] FillMaskSceleton()
		{ 
			// Builds a new mask from the current boxes on every call, so two calls return
			// different arrays.
			return MaskSceleton().Bones;
		} // FillMaskSceleton

		#endregion

        #endregion

		/// <summary>
		/// Текущий режим выбора
		/// </summary>
		public ModeSelect Mode
		{
			// Read-only. The mode changes only through the radModeXxx buttons.
			get { return _ModeSel; }
		} // Mode

		#endregion
		
		//--------- Работа кнопок перемотки
		#region Buttons ( private )

		private void chkLeftKnee_CheckedChanged(object sender, EventArgs e)      { UpdateCreateMask(chkLeftKnee); }
		/// <summary>
		/// Each handler passes its own box so that UpdateCreateMask knows which box to keep checked
		/// in the single-choice modes.
		/// </summary>
		private void chkLeftWrist_CheckedChanged(object sender, EventArgs e)     { UpdateCreateMask(chkLeftWrist); }
		private void chkRightKnee_CheckedChanged(object sender, EventArgs e)     { UpdateCreateMask(chkRightKnee); }
		private void chkRightWrist_CheckedChanged(object sender, EventArgs e)    { UpdateCreateMask(chkRightWrist); }
		private void chkLeftHand_CheckedChanged(object sender, EventArgs e)      { UpdateCreateMask(chkLeftHand); }
		private void chkLeftFoot_CheckedChanged(object sender, EventArgs e)      { UpdateCreateMask(chkLeftFoot); }
		private void chkLeftHip_CheckedChanged(object sender, EventArgs e)       { UpdateCreateMask(chkLeftHip); }
		private void chkRightHand_CheckedChanged(object sender, EventArgs e)     { UpdateCreateMask(chkRightHand); }
		private void chkRightFoot_CheckedChanged(object sender, EventArgs e)     { UpdateCreateMask(chkRightFoot); }
		private void chkRightHip_CheckedChanged(object sender, EventArgs e)      { UpdateCreateMask(chkRightHip); }
		private void chkHead_CheckedChanged(object sender, EventArgs e)          { UpdateCreateMask(chkHead); }
		private void chkNeck_CheckedChanged(object sender, EventArgs e)          { UpdateCreateMask(chkNeck); }
		private void chkSpine_CheckedChanged(object sender, EventArgs e)         { UpdateCreateMask(chkSpine); }
		private void chkShoulderLeft_CheckedChanged(object sender, EventArgs e)  { UpdateCreateMask(chkShoulderLeft); }
		private void chkShoulderRight_CheckedChanged(object sender, EventArgs e) { UpdateCreateMask(chkShoulderRight); }
		private void chkHipLeft_CheckedChanged(object sender, EventArgs e)       { UpdateCreateMask(chkHipLeft); }
		private void chkHipRight_CheckedChanged(object sender, EventArgs e)      { UpdateCreateMask(chkHipRight); }
		private void chkElbowLeft_CheckedChanged(object sender, EventArgs e)     { UpdateCreateMask(chkElbowLeft); }
		private void chkElbowRight_CheckedChanged(object sender, EventArgs e)    { UpdateCreateMask(chkElbowRight); }
		private void chkHipCenter_CheckedChanged(object sender, EventArgs e)     { UpdateCreateMask(chkHipCenter); }
		
		// Обновление информации
		private void UpdateCreateMask(CheckBox chk)
		{  
			// Ignores changes made by code while _EvenControl is set.
			if (_EvenControl)
				return;
			
			// если включен один из режимов обработки
			if( _ModeSel != ModeSelect.anySelect && chk.Checked )
			{
				// Without the flag, every box cleared here and the recheck below would re-enter
				// this method and raise events. For example, in oneSelect, checking Head while
				// Neck is checked leaves only Head checked. Unchecking a box skips this branch.
				_EvenControl = true;
				// отчищаем все остальные метки
				ClearAll();
				// ClearAll also unchecks chk, so chk is checked again here.
				chk.Checked = true;
				_EvenControl = false;
			}

			// Runs before the code-generator event, so skeleton subscribers are told first.
			UpdateSceleton();

			// True in oneSelect, twoSelect and bodySelect, and false in anySelect.
			if( UpdateCodeGeneratorTarget != null )
				UpdateCodeGeneratorTarget( IsCodeGenMode() );	

		} // UpdateCreateMask

		/// <summary>
		/// Печать информации и обновление скелета
		/// </summary>
		private void UpdateSceleton()
		{
			// MarkTarget and the label are updated before UpdateSceletonTarget handlers run.
			PrintMarkInfo();
			if( UpdateSceletonTarget != null )
				UpdateSceletonTarget();
		} // UpdateSceleton

		/// <summary>
		/// Включен ли режим генерации кода
		/// </summary>
		private bool IsCodeGenMode()
		{
			if( _ModeSel == ModeSelect.anySelect )
				return false;
			return true;
		} // IsCodeGenMode

		private void radModeAny_CheckedChanged(object sender, EventArgs e)  { ModeSelectorChanged(); }
		private void radModeOne_CheckedChanged(object sender, EventArgs e)  { ModeSelectorChanged(); }
		private void radModeTwo_CheckedChanged(object sender, EventArgs e)  { ModeSelectorChanged(); }
		private void radModeBody_CheckedChanged(object sender, EventArgs e) { ModeSelectorChanged(); }

		/// <summary>
		/// Происходит при выборе режима селектора
		/// </summary>
		private void ModeSelectorChanged()
		{
			// Reads the mode before it changes, so boxes are cleared only when leaving anySelect.
			// The clearing runs without _EvenControl, so each unchecked box raises its own update.
			if( _ModeSel == ModeSelect.anySelect )
				ClearAll();

			// The mode always comes from the radio buttons. This handler may run once for each
			// button whose state flips, and repeated runs end in the same mode.
			if( radModeAny.Checked )
				_ModeSel = ModeSelect.anySelect;
			if( radModeOne.Checked )
				_ModeSel = ModeSelect.oneSelect;
			if( radModeTwo.Checked )
				_ModeSel = ModeSelect.twoSelect;
			if( radModeBody.Checked )
				_ModeSel = ModeSelect.bodySelect;

			// Raised on every run, even when the mode ends up unchanged.
			if( UpdateCodeGeneratorTarget != null )
				UpdateCodeGeneratorTarget( IsCodeGenMode() );
		} // ModeSelectorChanged

		/// <summary>
		/// ClearAll runs without _EvenControl here, so each box that was checked raises its own
		/// UpdateCreateMask pass. One more code-generator event follows.
		/// </summary>
		private void btnClearAll_Click(object sender, EventArgs e)
		{
			ClearAll();
			if( UpdateCodeGeneratorTarget != null )
				UpdateCodeGeneratorTarget( IsCodeGenMode() );
		}
		/// <summary>
		/// Clears all twenty boxes. In WinForms, setting Checked to its current value raises no
		/// CheckedChanged, so only boxes that were checked raise their handlers.
		/// </summary>
		private void ClearAll()
		{
			chkLeftKnee.Checked  	= 
				chkLeftWrist.Checked    = 
				chkRightKnee.Checked 	= 
				chkHipRight.Checked 	=
				chkElbowLeft.Checked  	= 
				chkElbowRight.Checked 	=
				chkHipCenter.Checked	= 
				chkRightFoot.Checked 	=
				chkRightHip.Checked 	= 
				chkHead.Checked         =
				chkNeck.Checked         =
				chkSpine.Checked        =
				chkShoulderLeft.Checked =
				chkShoulderRight.Checked=
				chkHipLeft.Checked      =
				chkRightWrist.Checked   =
				chkLeftHand.Checked     =
				chkLeftFoot.Checked     =
				chkLeftHip.Checked      =
				chkRightHand.Checked    = false;
		} // ClearAll
		
		#endregion
		
		//--------- Выборка операций - воспроизведения
		#region Потоки и проигрывания ( private )
		
		private void btnStepBack_Click(object sender, EventArgs e)
		{
			// true means step back, and false means step forward.
			StepMark (true);		
		} 
		private void btnStepFor_Click(object sender, EventArgs e)
		{
			StepMark (false);
		}
		
		/// <summary> Вперед назад</summary>
		private void StepMark(bool toBack)
		{
			// Short arrays leave the pointer, bar and label unchanged.
			if(!IsMarksOk()) return; 

			if(toBack == false)
			{
				// Forward steps follow the play-mode buttons in grpPlayMode, not the joint mode.
				// With radAnySelect the pointer stays inside the selection. Otherwise radOne stops
				// at the end, and any other choice, radLoop included, wraps to 0.
				_PlayPointer++;

				// Отдельный случай для выборки
				if(radAnySelect.Checked)
				{
					// Получаем границы выборки
					int start = getSeletedIndexes(true);
					// With a selection of 50 to 100, pointer 99 steps to 100, reaches end and
					// wraps to 50. Pointer 10 steps to 11 and jumps to 50. So end itself is never
					// shown.
					int end   = getSeletedIndexes(false);
										
					if(_PlayPointer < start)
						 _PlayPointer = start;

					// Условие перехода на начало цикла
					if(_PlayPointer >= end) 
						_PlayPointer = start;

				}
				else
				{
					// Обычное воспроизведение

					// для зацикленности
					if(_PlayPointer >= _PlayMarks.Length)
					{
						// In single play, reaching the end stops and rewinds to 0. In loop play,
						// it wraps to 0.
						if(radOne.Checked)   
							 StopPlay();
						else _PlayPointer = 0;
					}
				} // if

			}
			else
			{
				// Stepping back ignores both the selection and the play mode.
				_PlayPointer--;

				// Stepping back stops at 0 and does not wrap.
				if(_PlayPointer < 0) 
				   _PlayPointer = 0;
			}
			FormUpdatePlayIndex();
			// The bar follows the pointer so that the bar and the label agree after every step.
			barProgress.Value = _PlayPointer;

			// Raises MarkTarget with the mark at the new pointer.
			UpdateSceleton();
		} // StepMark

		/// <summary>
		/// Перемещение ползунка воспроизведения
		/// </summary>
		private void barProgress_Scroll(object sender, EventArgs e)
		{
			if(!IsMarksOk()) return;

			// The bar maximum is Length, so this can be one past the last index. GetCurrentMark
			// handles that.
			_PlayPointer = barProgress.Value;
			// The label is set before the skeleton update, so handlers see it current.
			FormUpdatePlayIndex();
			UpdateSceleton();
		} // barProgress_Scroll

		#endregion

		/// <summary>
		/// В зависимости от позиции изменяет текст в окне с номерами позиций
		/// </summary>
		private void FormUpdatePlayIndex( )
		{               
			// The pointer counts from zero, so the last mark shows as Length-1 / Length.
			if( _PlayMarks != null)
				lblPlayIndex.Text = _PlayPointer.ToString() + " / " + _PlayMarks.Length.ToString();
			else
				lblPlayIndex.Text = "";
		}

		#region Селектор Thumb ( private )
		//--------- Выборка операций - работы с компонентом выбора Thumb
		
		/// <summary>
		/// Выдает индекс точки выборки воспроизведения начала и конца
		/// </summary>
		/// <param name="start"></param>
		/// <returns></returns>
		public int getSeletedIndexes( bool start)
		{	
			// With no marks loaded, both ends return -1.
			if(_PlayMarks == null) 
				return -1;

			// fRightCol is the full thumb span, and a thumb position divided by it gives the
			// fraction of the array.
			float colRight = myThumbMarks.fRightCol;	

			// Получаем желаемое количество марок
			int numMarks = _PlayMarks.Length;

			// index = numMarks * thumb / fRightCol, truncated. With 200 marks, fRightCol 400 and a
			// thumb at 150, the index is 75. A thumb at fRightCol gives Length, the excluded end.
			if(start == true)
				return  (int)((numMarks * myThumbMarks.fThumb1Point) / (colRight));
			// The end index is one past the last selected mark, matching the exclusive end used by
			// StepMark and the trim.
			return (int)((numMarks * myThumbMarks.fThumb2Point) / colRight);
					
		} // getSeletedIndexes
		
		/// <summary>
		/// Отрезает или подрезает выбранную часть воспроизведения
		/// </summary>
		
		private void btnTrimSelection_Click(object sender, EventArgs e)
		{
			// Only null is rejected here, so arrays too short to play can still be trimmed.
			if(_PlayMarks == null)  
				return;

			// Вспомогательные настройки
			float colRight = myThumbMarks.fRightCol;	
			
			// Получаем желаемое количество марок
			int numMarks   = _PlayMarks.Length;

			// Same mapping as getSeletedIndexes. a1 is included and a2 is excluded, so a thumb at
			// the far right keeps the last mark.
			int a1 = (int)((numMarks * myThumbMarks.fThumb1Point / colRight));
			// With 200 marks, fRightCol 400 and thumbs at 100 and 300, a1 is 50 and a2 is 150. The
			// new array holds the 100 marks at indexes 50 to 149.
			int a2 = (int)((numMarks * myThumbMarks.fThumb2Point / colRight));
			
			// Equal thumbs give an empty array. PlayMarks accepts it, but IsMarksOk then turns
			// playback off.
			int newMarkLength = a2 - a1;

			IMark[] newMarks = new IMark[newMarkLength];

			int i2 = a1;
			for(int i=0; i < newMarkLength; i++,i2++)
			{
 				newMarks[i] = _PlayMarks[i2];	
			} // for
				
			// Going through the property stops play, resets the pointer, bar and thumbs, and
			// updates the labels. The event then sends the trimmed array.
			PlayMarks = newMarks;
			// Subscribers receive the same array the control now holds.
			if(SetNewMarksTarget != null)
				SetNewMarksTarget( _PlayMarks );

			// Перенастраиваем выборку
			myThumbMarks.fThumb1Point = 0;
			myThumbMarks.fThumb2Point = colRight;
			
			myThumbMarks.Invalidate();
		} // btnClip

		//--------- Зацикливание 

		private void btnLoopCtrl_Click(object sender, EventArgs e)
		{
            // StopPlay clears the flag again, including the stop when single play reaches the end.
            bLoop = !bLoop;
		}
		
		#region timer

		/// <summary>
		/// The timer runs every 50 ms from start, about 20 ticks a second. It advances only while
		/// bLoop is switched on by btnLoopCtrl.
		/// </summary>
		private void timerStep_Tick(object sender, EventArgs e)
		{
			// With no marks, ticks do nothing. Short arrays pass this check, but StepMark then
			// returns.
			if(_PlayMarks == null) 
				return;
			
			// One mark per tick, so 200 marks take about 10 seconds to play through.
			if(bLoop)
			   StepMark(false);
		} // timerStep_Tick
		
		/// <summary>
		/// Остановка воспроизведения
		/// </summary>
		public void StopPlay()
		{
            // With no marks loaded, nothing is reset and the loop flag keeps its value.
            if (_PlayMarks == null)
                return;

			// Stopping always rewinds to the first mark and redraws the skeleton.
			bLoop = false; 
			barProgress.Value = 0;
			_PlayPointer = 0;
			FormUpdatePlayIndex( );
			// Redraws and re-raises MarkTarget for the first mark.
			UpdateSceleton();
		} // StopPlay

		/// <summary> Остановка воспроизведения</summary>
		private void btnStop_Click(object sender, EventArgs e)
		{
			StopPlay();
		}
		#endregion

		/// <summary>
		/// Рассылка текущей марки и печать информации о ней
		/// </summary>
		public void PrintMarkInfo()
		{   
			// Null for missing or short arrays.
			IMark mark = GetCurrentMark();
			// MarkTarget is raised only for a real mark. ChangeMarkTarget still runs so the label
			// is cleared when there is no data.
			if(mark != null)
				if ( MarkTarget != null )
					MarkTarget( mark );
			
			ChangeMarkTarget(mark);
		} // PrintMarkInfo ( )


		 //--------- Управление позициями главной и вспомогательных костей
		
		#region Печать информации о позициях костей

		public senseJointType MainBone
		{
			get { return _MainBone; }
			// Setting a joint does not refresh the label. The text changes on the next step,
			// scroll or box change.
			set { _MainBone = value; }
		}

		public senseJointType AppBone
		{
			get { return _AppBone; }
			set { _AppBone = value; }
		}

		private void ChangeMarkTarget( GestureLibrary.Api.IMark mark )
		{
			
			// Cleared first, so the label stays empty when neither branch below applies.
			lblMarkTarget.Text = "";
			if( mark == null)
				return;  

			// Counts the tracking states of one joint over every mark, not just the current one.
			// Coordinates are multiplied by 1000, so 0.5 shows as 500.0.
			if(radModeOne.Checked && ( MainBone != senseJointType.End) )
			{
				// A state other than these three is counted by none of them, so the three totals
				// can add up to less than Length.
				int trackedCount    = 0;
				int notTrackedCount = 0;
				int inferredCount   = 0;

				for(int i=0; i < _PlayMarks.Length; i++)
				{
					// Looks up MainBone in each mark of the loaded array.
					GestureLibrary.Api.IJoint  joint = MarkArray.FindJoint( _PlayMarks[i] , MainBone );
					
					if( joint.State == JointTrackingState.Tracked ) 
						trackedCount++;

					if( joint.State == JointTrackingState.NotTracked )
						notTrackedCount++;

					if( joint.State == JointTrackingState.Inferred )
						inferredCount++;
				} // for

				// The position comes from the current mark only, while the counts cover every
				// mark.
				Vector3 posA = ConvertVector3( MarkArray.FindJoint( mark , MainBone).Place );
				
				lblMarkTarget.Text = "Bone:" + MainBone.ToString() + 
					" T:" + trackedCount.ToString() + 
					" NT:" + notTrackedCount.ToString() + 
					" I:" + inferredCount.ToString() + 
					"(" + ((1000)*posA.X).ToString("f1") + "; " + 
					((1000)*posA.Y).ToString("f1") + "; " +
					((1000)*posA.Z).ToString("f1") + ")"; 
				
			} // if

			// When both joints are set, this text replaces the single-joint text in any mode.
			if( (MainBone != senseJointType.End) &&
				(AppBone  != senseJointType.End) )
			{
				// Both positions come from the current mark only.
				Vector3 posA = ConvertVector3( MarkArray.FindJoint( mark , MainBone).Place );
				Vector3 posB = ConvertVector3( MarkArray.FindJoint( mark , AppBone ).Place );
				
				// Distance is the 3D length of A minus B, times 1000.
				Vector3 dist = posA - posB;
                // Euclidean length. For example, A at (0.3, 0.4, 0) and B at the origin give 0.5,
                // shown as 500.0.
                float len = dist.Length();
				
				// angle1 uses the XY projection and angle2 the XZ projection. The label shows A1
				// as the XZ angle and A2 as the XY angle.
				float angle1 = VectorUtils.CalkAngle2d(new Vector2(posA.X, posA.Y) - new Vector2(posB.X,posB.Y));
				float angle2 = VectorUtils.CalkAngle2d(new Vector2(posA.X, posA.Z) - new Vector2(posB.X,posB.Z));

				lblMarkTarget.Text = "A:" + MainBone.ToString() + 
					" B" + AppBone.ToString() + 
					"(" + (1000*len).ToString("f1") + 
					" A1:" + angle2.ToString("f1") + 
					" A2:" + angle1.ToString("f1") + ")"; 
			}

		} // ChangeMarkTarget ( )
		#endregion

		#endregion

		#region Реализация селектора шкалы
		
		#region Delegates
		//--------- Делегаты

		public delegate void MarkHandler(IMark mark);
		public delegate void SetNewMarksHandler(IMark[] marks);
		/// <summary>
		/// The argument is the value of IsCodeGenMode at the time the event is raised.
		/// </summary>
		public delegate void UpdateCodeGeneratorHandler(bool enableCodeGen);
		public delegate void UpdateSceletonHandler();

		/// <summary>
		/// Обновить селекцию
		/// </summary>
		public delegate void UpdateSelectionHandler();

		/// <summary>
		/// Обновить селекцию
		/// </summary>
		public static event UpdateSelectionHandler UpdateSelectionTarget;
		#endregion

		#region Обработчики событий
		//--------- Обработчики событий

		private void myThumbMarks_MouseUp(object sender, MouseEventArgs e)
		{
			// The selection event fires, and the label is refreshed, only if a thumb moved between
			// press and release.
			if(myThumbMarks.fThumb1Point != _OldStart || 
				myThumbMarks.fThumb2Point != _OldEnd )
			{
				// Static and without arguments. Handlers read the new range through
				// getSeletedIndexes.
				if( UpdateSelectionTarget != null )
					UpdateSelectionTarget();

				// The label shows the start and end indexes derived from the thumbs, not the raw
				// thumb positions.
				LblSelecState.Text = getSeletedIndexes(true) + " - " + getSeletedIndexes(false);
			}
		}

		/// <summary>
		/// Установить с начала и конца дискретные точки воспроизведения
		/// </summary>
		public void ChangeMaskSelectTarget( int start , int end )
		{
			if(_PlayMarks == null) 
				return;

			// Вспомогательные настройки
			float colRight   = myThumbMarks.fRightCol;
			// A float, so start/numMarks divides in floating point. Integer division would give 0
			// for any start below Length.
			float numMarks   = _PlayMarks.Length;
						
			// Reverses getSeletedIndexes: thumb = ceil(fRightCol * index / numMarks). With 200
			// marks and fRightCol 400, index 75 gives 150. Rounding up helps truncation give back
			// the same index rather than one less.
			myThumbMarks.fThumb1Point = (float)System.Math.Ceiling(colRight * (start/numMarks));
			myThumbMarks.fThumb2Point = (float)System.Math.Ceiling(colRight * (end/numMarks));
			// Redraws the selector with the new thumbs.
			myThumbMarks.Invalidate();

			// Генерация события по установкам ползунка
			if( UpdateSelectionTarget != null )
				UpdateSelectionTarget();


			// Computed back from the thumbs, so the label shows the indexes after the round trip
			// rather than the arguments.
			LblSelecState.Text = getSeletedIndexes(true) + " - " + getSeletedIndexes(false);
		}
		
		private void myThumbMarks_MouseDown(object sender, MouseEventArgs e)
		{
			// Saves the thumb positions at press so MouseUp can tell whether the selection
			// changed.
			_OldStart = myThumbMarks.fThumb1Point;
			// MouseUp compares against these values.
			_OldEnd   = myThumbMarks.fThumb2Point;
		}

		#endregion

		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panelShema;
		private System.Windows.Forms.ComboBox cmbLeft;
		private System.Windows.Forms.ComboBox cmbRight;
		private System.Windows.Forms.CheckBox chkLeftKnee;
		private System.Windows.Forms.CheckBox chkLeftWrist;
		private System.Windows.Forms.CheckBox chkRightKnee;
		private System.Windows.Forms.CheckBox chkHipRight;
		private System.Windows.Forms.CheckBox chkElbowLeft;
		private System.Windows.Forms.CheckBox chkElbowRight;
		private System.Windows.Forms.CheckBox chkHipCenter;
		private System.Windows.Forms.CheckBox chkRightFoot;
		private System.Windows.Forms.CheckBox chkRightHip;
		private System.Windows.Forms.CheckBox chkHead;
		private System.Windows.Forms.CheckBox chkNeck;
		private System.Windows.Forms.CheckBox chkSpine;
		private System.Windows.Forms.CheckBox chkShoulderLeft;
		private System.Windows.Forms.CheckBox chkShoulderRight;
		private System.Windows.Forms.CheckBox chkHipLeft;
		private System.Windows.Forms.CheckBox chkRightWrist;
		private System.Windows.Forms.CheckBox chkLeftHand;
		private System.Windows.Forms.CheckBox chkLeftFoot;
		private System.Windows.Forms.CheckBox chkLeftHip;
		private System.Windows.Forms.CheckBox chkRightHand;
		private System.Windows.Forms.Button btnStepBack;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Button btnStepFor;
		private System.Windows.Forms.Label lblPlayIndex;
		private System.Windows.Forms.Button btnLoopCtrl;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.TrackBar barProgress;
		private System.Windows.Forms.Button btnTrimSelection;
		private System.Windows.Forms.Timer timerStep;
		/// <summary>
		/// Two-thumb selector. getSeletedIndexes maps fThumb1Point, fThumb2Point and fRightCol to
		/// mark indexes.
		/// </summary>
		private CustomRangeSelectorControl.RangeSelectorControl myThumbMarks;
		private System.Windows.Forms.Label LblSelecState;
		private System.Windows.Forms.GroupBox grpPlayMode;
		/// <summary>
		/// radAnySelect, radLoop and radOne form the play-mode group read by StepMark. They are
		/// separate from the radModeXxx joint-mode buttons.
		/// </summary>
		private System.Windows.Forms.RadioButton radAnySelect;
		private System.Windows.Forms.RadioButton radLoop;
		private System.Windows.Forms.RadioButton radOne;
		private System.Windows.Forms.Button btnClearAll;
		private System.Windows.Forms.RadioButton radModeAny;
		private System.Windows.Forms.RadioButton radModeTwo;
		private System.Windows.Forms.RadioButton radModeOne;
		private System.Windows.Forms.RadioButton radModeBody;
		private System.Windows.Forms.Label lblMarkTarget;
		private System.Windows.Forms.Label lblMarkCaption;
		private System.Windows.Forms.PictureBox picModeBack;
		private System.Windows.Forms.PictureBox picAnyBack;

		protected override void Dispose(bool disposing)
		{
			// components holds imageList and timerStep, which were created with it.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Names and texts are looked up through StringTable. chkNeck, chkRightHand, radOne and
		/// radModeAny start checked, and timerStep starts enabled with a 50 ms interval.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShemaMenControl));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.lblPlayIndex = new System.Windows.Forms.Label();
			this.barProgress = new System.Windows.Forms.TrackBar();
			this.btnTrimSelection = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.btnLoopCtrl = new System.Windows.Forms.Button();
			this.btnStepFor = new System.Windows.Forms.Button();
			this.btnStepBack = new System.Windows.Forms.Button();
			this.panelShema = new System.Windows.Forms.Panel();
			this.cmbLeft = new System.Windows.Forms.ComboBox();
			this.cmbRight = new System.Windows.Forms.ComboBox();
			this.chkLeftKnee = new System.Windows.Forms.CheckBox();
			this.chkLeftWrist = new System.Windows.Forms.CheckBox();
			this.chkRightKnee = new System.Windows.Forms.CheckBox();
			this.chkHipRight = new System.Windows.Forms.CheckBox();
			this.chkElbowLeft = new System.Windows.Forms.CheckBox();
			this.chkElbowRight = new System.Windows.Forms.CheckBox();
			this.chkHipCenter = new System.Windows.Forms.CheckBox();
			this.chkRightFoot = new System.Windows.Forms.CheckBox();
			this.chkRightHip = new System.Windows.Forms.CheckBox();
			this.chkHead = new System.Windows.Forms.CheckBox();
			this.chkNeck = new System.Windows.Forms.CheckBox();
			this.chkSpine = new System.Windows.Forms.CheckBox();
			this.chkShoulderLeft = new System.Windows.Forms.CheckBox();
			this.chkShoulderRight = new System.Windows.Forms.CheckBox();
			this.chkHipLeft = new System.Windows.Forms.CheckBox();
			this.chkRightWrist = new System.Windows.Forms.CheckBox();
			this.chkLeftHand = new System.Windows.Forms.CheckBox();
			this.chkLeftFoot = new System.Windows.Forms.CheckBox();
			this.chkLeftHip = new System.Windows.Forms.CheckBox();
			this.chkRightHand = new System.Windows.Forms.CheckBox();
			this.timerStep = new System.Windows.Forms.Timer(this.components);
			this.LblSelecState = new System.Windows.Forms.Label();
			this.grpPlayMode = new System.Windows.Forms.GroupBox();
			this.radAnySelect = new System.Windows.Forms.RadioButton();
			this.radLoop = new System.Windows.Forms.RadioButton();
			this.radOne = new System.Windows.Forms.RadioButton();
			this.btnClearAll = new System.Windows.Forms.Button();
			this.radModeAny = new System.Windows.Forms.RadioButton();
			this.radModeTwo = new System.Windows.Forms.RadioButton();
			this.radModeOne = new System.Windows.Forms.RadioButton();
			this.radModeBody = new System.Windows.Forms.RadioButton();
			this.lblMarkTarget = new System.Windows.Forms.Label();
			this.lblMarkCaption = new System.Windows.Forms.Label();
			this.picModeBack = new System.Windows.Forms.PictureBox();
			this.myThumbMarks = new CustomRangeSelectorControl.RangeSelectorControl();
			this.picAnyBack = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.barProgress)).BeginInit();
			this.panelShema.SuspendLayout();
			this.grpPlayMode.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picModeBack)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picAnyBack)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.GetString(5287))));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, StringTable.GetString(5342));
			this.imageList.Images.SetKeyName(1, StringTable.GetString(5361));
			this.imageList.Images.SetKeyName(2, StringTable.GetString(5380));
			// 
			// lblPlayIndex
			// 
			this.lblPlayIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblPlayIndex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblPlayIndex.Location = new System.Drawing.Point(171, 619);
			this.lblPlayIndex.Name = StringTable.GetString(5399);
			this.lblPlayIndex.Size = new System.Drawing.Size(61, 23);
			this.lblPlayIndex.TabIndex = 25;
			this.lblPlayIndex.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// barProgress
			// 
			this.barProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.barProgress.BackColor = System.Drawing.SystemColors.Control;
			this.barProgress.LargeChange = 10;
			this.barProgress.Location = new System.Drawing.Point(0, 559);
			this.barProgress.Maximum = 100;
			this.barProgress.Name = StringTable.GetString(5426);
			this.barProgress.Size = new System.Drawing.Size(488, 45);
			this.barProgress.TabIndex = 29;
			this.barProgress.TickFrequency = 25;
			this.barProgress.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.barProgress.Scroll += new System.EventHandler(this.barProgress_Scroll);
			// 
			// btnTrimSelection
			// 
			this.btnTrimSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnTrimSelection.Image = global::Licensing.LocalizedStrings.btn_6;
			this.btnTrimSelection.Location = new System.Drawing.Point(448, 619);
			this.btnTrimSelection.Name = StringTable.GetString(5453);
			this.btnTrimSelection.Size = new System.Drawing.Size(32, 24);
			this.btnTrimSelection.TabIndex = 31;
			this.btnTrimSelection.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnTrimSelection.UseVisualStyleBackColor = true;
			this.btnTrimSelection.Click += new System.EventHandler(this.btnTrimSelection_Click);
			// 
			// btnStop
			// 
			this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnStop.Image = global::Licensing.LocalizedStrings.btn_2;
			this.btnStop.Location = new System.Drawing.Point(241, 618);
			this.btnStop.Name = StringTable.GetString(5484);
			this.btnStop.Size = new System.Drawing.Size(36, 24);
			this.btnStop.TabIndex = 28;
			this.btnStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnStop.UseVisualStyleBackColor = true;
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// btnLoopCtrl
			// 
			this.btnLoopCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLoopCtrl.Image = global::Licensing.LocalizedStrings.btn_3;
			this.btnLoopCtrl.Location = new System.Drawing.Point(283, 618);
			this.btnLoopCtrl.Name = StringTable.GetString(5505);
			this.btnLoopCtrl.Size = new System.Drawing.Size(73, 25);
			this.btnLoopCtrl.TabIndex = 27;
			this.btnLoopCtrl.Text = StringTable.GetString(5526);
			this.btnLoopCtrl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnLoopCtrl.UseVisualStyleBackColor = true;
			this.btnLoopCtrl.Click += new System.EventHandler(this.btnLoopCtrl_Click);
			// 
			// btnStepFor
			// 
			this.btnStepFor.Image = global::Licensing.LocalizedStrings.btn_1;
			this.btnStepFor.Location = new System.Drawing.Point(89, 619);
			this.btnStepFor.Name = StringTable.GetString(5535);
			this.btnStepFor.Size = new System.Drawing.Size(73, 23);
			this.btnStepFor.TabIndex = 24;
			this.btnStepFor.Text = StringTable.GetString(5556);
			this.btnStepFor.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnStepFor.UseVisualStyleBackColor = true;
			this.btnStepFor.Click += new System.EventHandler(this.btnStepFor_Click);
			// 
			// btnStepBack
			// 
			this.btnStepBack.Image = global::Licensing.LocalizedStrings.btn_0;
			this.btnStepBack.Location = new System.Drawing.Point(10, 619);
			this.btnStepBack.Name = StringTable.GetString(5565);
			this.btnStepBack.Size = new System.Drawing.Size(73, 23);
			this.btnStepBack.TabIndex = 23;
			this.btnStepBack.Text = StringTable.GetString(5586);
			this.btnStepBack.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnStepBack.UseVisualStyleBackColor = true;
			this.btnStepBack.Click += new System.EventHandler(this.btnStepBack_Click);
			// 
			// panelShema
			// 
			this.panelShema.BackColor = System.Drawing.Color.White;
			this.panelShema.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString(5597))));
			this.panelShema.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panelShema.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelShema.Controls.Add(this.cmbLeft);
			this.panelShema.Controls.Add(this.cmbRight);
			this.panelShema.Controls.Add(this.chkLeftKnee);
			this.panelShema.Controls.Add(this.chkLeftWrist);
			this.panelShema.Controls.Add(this.chkRightKnee);
			this.panelShema.Controls.Add(this.chkHipRight);
			this.panelShema.Controls.Add(this.chkElbowLeft);
			this.panelShema.Controls.Add(this.chkElbowRight);
			this.panelShema.Controls.Add(this.chkHipCenter);
			this.panelShema.Controls.Add(this.chkRightFoot);
			this.panelShema.Controls.Add(this.chkRightHip);
			this.panelShema.Controls.Add(this.chkHead);
			this.panelShema.Controls.Add(this.chkNeck);
			this.panelShema.Controls.Add(this.chkSpine);
			this.panelShema.Controls.Add(this.chkShoulderLeft);
			this.panelShema.Controls.Add(this.chkShoulderRight);
			this.panelShema.Controls.Add(this.chkHipLeft);
			this.panelShema.Controls.Add(this.chkRightWrist);
			this.panelShema.Controls.Add(this.chkLeftHand);
			this.panelShema.Controls.Add(this.chkLeftFoot);
			this.panelShema.Controls.Add(this.chkLeftHip);
			this.panelShema.Controls.Add(this.chkRightHand);
			this.panelShema.Location = new System.Drawing.Point(25, 42);
			this.panelShema.Name = StringTable.GetString(5640);
			this.panelShema.Size = new System.Drawing.Size(435, 414);
			this.panelShema.TabIndex = 22;
			// 
			// cmbLeft
			// 
			this.cmbLeft.FormattingEnabled = true;
			this.cmbLeft.Items.AddRange(new object[] {
			StringTable.GetString(5651),
			StringTable.GetString(5662),
			StringTable.GetString(5673),
			StringTable.GetString(5686),
			StringTable.GetString(5699),
			StringTable.GetString(5724)});
			this.cmbLeft.Location = new System.Drawing.Point(3, 33);
			this.cmbLeft.Name = StringTable.GetString(5743);
			this.cmbLeft.Size = new System.Drawing.Size(86, 21);
			this.cmbLeft.TabIndex = 23;
			this.cmbLeft.Visible = false;
			// 
			// cmbRight
			// 
			this.cmbRight.FormattingEnabled = true;
			this.cmbRight.Items.AddRange(new object[] {
			StringTable.GetString(5651),
			StringTable.GetString(5662),
			StringTable.GetString(5673),
			StringTable.GetString(5686),
			StringTable.GetString(5699),
			StringTable.GetString(5724)});
			this.cmbRight.Location = new System.Drawing.Point(336, 33);
			this.cmbRight.Name = StringTable.GetString(5770);
			this.cmbRight.Size = new System.Drawing.Size(88, 21);
			this.cmbRight.TabIndex = 22;
			this.cmbRight.Visible = false;
			// 
			// chkLeftKnee
			// 
			this.chkLeftKnee.AutoSize = true;
			this.chkLeftKnee.Location = new System.Drawing.Point(214, 186);
			this.chkLeftKnee.Name = StringTable.GetString(5799);
			this.chkLeftKnee.Size = new System.Drawing.Size(15, 14);
			this.chkLeftKnee.TabIndex = 19;
			this.chkLeftKnee.UseVisualStyleBackColor = true;
			this.chkLeftKnee.CheckedChanged += new System.EventHandler(this.chkLeftKnee_CheckedChanged);
			// 
			// chkLeftWrist
			// 
			this.chkLeftWrist.AutoSize = true;
			this.chkLeftWrist.Location = new System.Drawing.Point(214, 166);
			this.chkLeftWrist.Name = StringTable.GetString(5834);
			this.chkLeftWrist.Size = new System.Drawing.Size(15, 14);
			this.chkLeftWrist.TabIndex = 18;
			this.chkLeftWrist.UseVisualStyleBackColor = true;
			this.chkLeftWrist.CheckedChanged += new System.EventHandler(this.chkLeftWrist_CheckedChanged);
			// 
			// chkRightKnee
			// 
			this.chkRightKnee.AutoSize = true;
			this.chkRightKnee.Location = new System.Drawing.Point(214, 119);
			this.chkRightKnee.Name = StringTable.GetString(5861);
			this.chkRightKnee.Size = new System.Drawing.Size(15, 14);
			this.chkRightKnee.TabIndex = 17;
			this.chkRightKnee.UseVisualStyleBackColor = true;
			this.chkRightKnee.CheckedChanged += new System.EventHandler(this.chkRightKnee_CheckedChanged);
			// 
			// chkHipRight
			// 
			this.chkHipRight.AutoSize = true;
			this.chkHipRight.Location = new System.Drawing.Point(194, 195);
			this.chkHipRight.Name = StringTable.GetString(5906);
			this.chkHipRight.Size = new System.Drawing.Size(15, 14);
			this.chkHipRight.TabIndex = 16;
			this.chkHipRight.UseVisualStyleBackColor = true;
			this.chkHipRight.CheckedChanged += new System.EventHandler(this.chkHipRight_CheckedChanged);
			// 
			// chkElbowLeft
			// 
			this.chkElbowLeft.AutoSize = true;
			this.chkElbowLeft.Location = new System.Drawing.Point(168, 296);
			this.chkElbowLeft.Name = StringTable.GetString(5939);
			this.chkElbowLeft.Size = new System.Drawing.Size(15, 14);
			this.chkElbowLeft.TabIndex = 15;
			this.chkElbowLeft.UseVisualStyleBackColor = true;
			this.chkElbowLeft.CheckedChanged += new System.EventHandler(this.chkElbowLeft_CheckedChanged);
			// 
			// chkElbowRight
			// 
			this.chkElbowRight.AutoSize = true;
			this.chkElbowRight.Location = new System.Drawing.Point(134, 366);
			this.chkElbowRight.Name = StringTable.GetString(5974);
			this.chkElbowRight.Size = new System.Drawing.Size(15, 14);
			this.chkElbowRight.TabIndex = 14;
			this.chkElbowRight.UseVisualStyleBackColor = true;
			this.chkElbowRight.CheckedChanged += new System.EventHandler(this.chkElbowRight_CheckedChanged);
			// 
			// chkHipCenter
			// 
			this.chkHipCenter.AutoSize = true;
			this.chkHipCenter.Location = new System.Drawing.Point(112, 374);
			this.chkHipCenter.Name = StringTable.GetString(6013);
			this.chkHipCenter.Size = new System.Drawing.Size(15, 14);
			this.chkHipCenter.TabIndex = 13;
			this.chkHipCenter.UseVisualStyleBackColor = true;
			this.chkHipCenter.CheckedChanged += new System.EventHandler(this.chkHipCenter_CheckedChanged);
			// 
			// chkRightFoot
			// 
			this.chkRightFoot.AutoSize = true;
			this.chkRightFoot.Location = new System.Drawing.Point(179, 128);
			this.chkRightFoot.Name = StringTable.GetString(6048);
			this.chkRightFoot.Size = new System.Drawing.Size(15, 14);
			this.chkRightFoot.TabIndex = 12;
			this.chkRightFoot.UseVisualStyleBackColor = true;
			this.chkRightFoot.CheckedChanged += new System.EventHandler(this.chkRightFoot_CheckedChanged);
			// 
			// chkRightHip
			// 
			this.chkRightHip.AutoSize = true;
			this.chkRightHip.Location = new System.Drawing.Point(124, 106);
			this.chkRightHip.Name = StringTable.GetString(6091);
			this.chkRightHip.Size = new System.Drawing.Size(15, 14);
			this.chkRightHip.TabIndex = 11;
			this.chkRightHip.UseVisualStyleBackColor = true;
			this.chkRightHip.CheckedChanged += new System.EventHandler(this.chkRightHip_CheckedChanged);
			// 
			// chkHead
			// 
			this.chkHead.AutoSize = true;
			this.chkHead.Location = new System.Drawing.Point(78, 89);
			this.chkHead.Name = StringTable.GetString(6128);
			this.chkHead.Size = new System.Drawing.Size(15, 14);
			this.chkHead.TabIndex = 10;
			this.chkHead.UseVisualStyleBackColor = true;
			this.chkHead.CheckedChanged += new System.EventHandler(this.chkHead_CheckedChanged);
			// 
			// chkNeck
			// 
			this.chkNeck.AutoSize = true;
			this.chkNeck.Checked = true;
			this.chkNeck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkNeck.Location = new System.Drawing.Point(61, 80);
			this.chkNeck.Name = StringTable.GetString(6165);
			this.chkNeck.Size = new System.Drawing.Size(15, 14);
			this.chkNeck.TabIndex = 9;
			this.chkNeck.UseVisualStyleBackColor = true;
			this.chkNeck.CheckedChanged += new System.EventHandler(this.chkNeck_CheckedChanged);
			// 
			// chkSpine
			// 
			this.chkSpine.AutoSize = true;
			this.chkSpine.Location = new System.Drawing.Point(236, 196);
			this.chkSpine.Name = StringTable.GetString(6200);
			this.chkSpine.Size = new System.Drawing.Size(15, 14);
			this.chkSpine.TabIndex = 8;
			this.chkSpine.UseVisualStyleBackColor = true;
			this.chkSpine.CheckedChanged += new System.EventHandler(this.chkSpine_CheckedChanged);
			// 
			// chkShoulderLeft
			// 
			this.chkShoulderLeft.AutoSize = true;
			this.chkShoulderLeft.Location = new System.Drawing.Point(274, 295);
			this.chkShoulderLeft.Name = StringTable.GetString(6231);
			this.chkShoulderLeft.Size = new System.Drawing.Size(15, 14);
			this.chkShoulderLeft.TabIndex = 7;
			this.chkShoulderLeft.UseVisualStyleBackColor = true;
			this.chkShoulderLeft.CheckedChanged += new System.EventHandler(this.chkShoulderLeft_CheckedChanged);
			// 
			// chkShoulderRight
			// 
			this.chkShoulderRight.AutoSize = true;
			this.chkShoulderRight.Location = new System.Drawing.Point(310, 366);
			this.chkShoulderRight.Name = StringTable.GetString(6264);
			this.chkShoulderRight.Size = new System.Drawing.Size(15, 14);
			this.chkShoulderRight.TabIndex = 6;
			this.chkShoulderRight.UseVisualStyleBackColor = true;
			this.chkShoulderRight.CheckedChanged += new System.EventHandler(this.chkShoulderRight_CheckedChanged);
			// 
			// chkHipLeft
			// 
			this.chkHipLeft.AutoSize = true;
			this.chkHipLeft.BackColor = System.Drawing.Color.White;
			this.chkHipLeft.Location = new System.Drawing.Point(328, 373);
			this.chkHipLeft.Name = StringTable.GetString(6299);
			this.chkHipLeft.Size = new System.Drawing.Size(15, 14);
			this.chkHipLeft.TabIndex = 5;
			this.chkHipLeft.UseVisualStyleBackColor = false;
			this.chkHipLeft.CheckedChanged += new System.EventHandler(this.chkHipLeft_CheckedChanged);
			// 
			// chkRightWrist
			// 
			this.chkRightWrist.AutoSize = true;
			this.chkRightWrist.Location = new System.Drawing.Point(213, 94);
			this.chkRightWrist.Name = StringTable.GetString(6332);
			this.chkRightWrist.Size = new System.Drawing.Size(15, 14);
			this.chkRightWrist.TabIndex = 4;
			this.chkRightWrist.UseVisualStyleBackColor = true;
			this.chkRightWrist.CheckedChanged += new System.EventHandler(this.chkRightWrist_CheckedChanged);
			// 
			// chkLeftHand
			// 
			this.chkLeftHand.AutoSize = true;
			this.chkLeftHand.Location = new System.Drawing.Point(248, 127);
			this.chkLeftHand.Name = StringTable.GetString(6357);
			this.chkLeftHand.Size = new System.Drawing.Size(15, 14);
			this.chkLeftHand.TabIndex = 3;
			this.chkLeftHand.UseVisualStyleBackColor = true;
			this.chkLeftHand.CheckedChanged += new System.EventHandler(this.chkLeftHand_CheckedChanged);
			// 
			// chkLeftFoot
			// 
			this.chkLeftFoot.AutoSize = true;
			this.chkLeftFoot.Location = new System.Drawing.Point(297, 105);
			this.chkLeftFoot.Name = StringTable.GetString(6398);
			this.chkLeftFoot.Size = new System.Drawing.Size(15, 14);
			this.chkLeftFoot.TabIndex = 2;
			this.chkLeftFoot.UseVisualStyleBackColor = true;
			this.chkLeftFoot.CheckedChanged += new System.EventHandler(this.chkLeftFoot_CheckedChanged);
			// 
			// chkLeftHip
			// 
			this.chkLeftHip.AutoSize = true;
			this.chkLeftHip.Location = new System.Drawing.Point(347, 90);
			this.chkLeftHip.Name = StringTable.GetString(6427);
			this.chkLeftHip.Size = new System.Drawing.Size(15, 14);
			this.chkLeftHip.TabIndex = 1;
			this.chkLeftHip.UseVisualStyleBackColor = true;
			this.chkLeftHip.CheckedChanged += new System.EventHandler(this.chkLeftHip_CheckedChanged);
			// 
			// chkRightHand
			// 
			this.chkRightHand.AutoSize = true;
			this.chkRightHand.Checked = true;
			this.chkRightHand.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkRightHand.Location = new System.Drawing.Point(364, 80);
			this.chkRightHand.Name = StringTable.GetString(6462);
			this.chkRightHand.Size = new System.Drawing.Size(15, 14);
			this.chkRightHand.TabIndex = 0;
			this.chkRightHand.UseVisualStyleBackColor = true;
			this.chkRightHand.CheckedChanged += new System.EventHandler(this.chkRightHand_CheckedChanged);
			// 
			// timerStep
			// 
			this.timerStep.Enabled = true;
			this.timerStep.Interval = 50;
			this.timerStep.Tick += new System.EventHandler(this.timerStep_Tick);
			// 
			// LblSelecState
			// 
			this.LblSelecState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.LblSelecState.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LblSelecState.Location = new System.Drawing.Point(381, 618);
			this.LblSelecState.Name = StringTable.GetString(6495);
			this.LblSelecState.Size = new System.Drawing.Size(61, 24);
			this.LblSelecState.TabIndex = 37;
			this.LblSelecState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// grpPlayMode
			// 
			this.grpPlayMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.grpPlayMode.Controls.Add(this.radAnySelect);
			this.grpPlayMode.Controls.Add(this.radLoop);
			this.grpPlayMode.Controls.Add(this.radOne);
			this.grpPlayMode.Location = new System.Drawing.Point(241, 650);
			this.grpPlayMode.Name = StringTable.GetString(137);
			this.grpPlayMode.Size = new System.Drawing.Size(115, 90);
			this.grpPlayMode.TabIndex = 38;
			this.grpPlayMode.TabStop = false;
			this.grpPlayMode.Text = StringTable.GetString(6516);
			// 
			// radAnySelect
			// 
			this.radAnySelect.AutoSize = true;
			this.radAnySelect.Location = new System.Drawing.Point(13, 66);
			this.radAnySelect.Name = StringTable.GetString(6525);
			this.radAnySelect.Size = new System.Drawing.Size(94, 17);
			this.radAnySelect.TabIndex = 2;
			this.radAnySelect.Text = StringTable.GetString(6550);
			this.radAnySelect.UseVisualStyleBackColor = true;
			// 
			// radLoop
			// 
			this.radLoop.AutoSize = true;
			this.radLoop.Location = new System.Drawing.Point(13, 43);
			this.radLoop.Name = StringTable.GetString(6577);
			this.radLoop.Size = new System.Drawing.Size(80, 17);
			this.radLoop.TabIndex = 1;
			this.radLoop.Text = StringTable.GetString(6596);
			this.radLoop.UseVisualStyleBackColor = true;
			// 
			// radOne
			// 
			this.radOne.AutoSize = true;
			this.radOne.Checked = true;
			this.radOne.Location = new System.Drawing.Point(13, 20);
			this.radOne.Name = StringTable.GetString(6617);
			this.radOne.Size = new System.Drawing.Size(77, 17);
			this.radOne.TabIndex = 0;
			this.radOne.TabStop = true;
			this.radOne.Text = StringTable.GetString(6638);
			this.radOne.UseVisualStyleBackColor = true;
			// 
			// btnClearAll
			// 
			this.btnClearAll.Location = new System.Drawing.Point(385, 11);
			this.btnClearAll.Name = StringTable.GetString(6661);
			this.btnClearAll.Size = new System.Drawing.Size(75, 23);
			this.btnClearAll.TabIndex = 24;
			this.btnClearAll.Text = StringTable.GetString(4485);
			this.btnClearAll.UseVisualStyleBackColor = true;
			this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
			// 
			// radModeAny
			// 
			this.radModeAny.Appearance = System.Windows.Forms.Appearance.Button;
			this.radModeAny.AutoSize = true;
			this.radModeAny.Checked = true;
			this.radModeAny.Location = new System.Drawing.Point(34, 11);
			this.radModeAny.Name = StringTable.GetString(6690);
			this.radModeAny.Size = new System.Drawing.Size(69, 23);
			this.radModeAny.TabIndex = 41;
			this.radModeAny.TabStop = true;
			this.radModeAny.Text = StringTable.GetString(6709);
			this.radModeAny.UseVisualStyleBackColor = true;
			this.radModeAny.CheckedChanged += new System.EventHandler(this.radModeAny_CheckedChanged);
			// 
			// radModeTwo
			// 
			this.radModeTwo.Appearance = System.Windows.Forms.Appearance.Button;
			this.radModeTwo.AutoSize = true;
			this.radModeTwo.Location = new System.Drawing.Point(211, 11);
			this.radModeTwo.Name = StringTable.GetString(6732);
			this.radModeTwo.Size = new System.Drawing.Size(70, 23);
			this.radModeTwo.TabIndex = 40;
			this.radModeTwo.Text = StringTable.GetString(6751);
			this.radModeTwo.UseVisualStyleBackColor = true;
			this.radModeTwo.CheckedChanged += new System.EventHandler(this.radModeTwo_CheckedChanged);
			// 
			// radModeOne
			// 
			this.radModeOne.Appearance = System.Windows.Forms.Appearance.Button;
			this.radModeOne.AutoSize = true;
			this.radModeOne.Location = new System.Drawing.Point(128, 11);
			this.radModeOne.Name = StringTable.GetString(6774);
			this.radModeOne.Size = new System.Drawing.Size(79, 23);
			this.radModeOne.TabIndex = 39;
			this.radModeOne.Text = StringTable.GetString(6793);
			this.radModeOne.UseVisualStyleBackColor = true;
			this.radModeOne.CheckedChanged += new System.EventHandler(this.radModeOne_CheckedChanged);
			// 
			// radModeBody
			// 
			this.radModeBody.Appearance = System.Windows.Forms.Appearance.Button;
			this.radModeBody.AutoSize = true;
			this.radModeBody.Location = new System.Drawing.Point(285, 11);
			this.radModeBody.Name = StringTable.GetString(6820);
			this.radModeBody.Size = new System.Drawing.Size(74, 23);
			this.radModeBody.TabIndex = 42;
			this.radModeBody.Text = StringTable.GetString(6841);
			this.radModeBody.UseVisualStyleBackColor = true;
			this.radModeBody.CheckedChanged += new System.EventHandler(this.radModeBody_CheckedChanged);
			// 
			// lblMarkTarget
			// 
			this.lblMarkTarget.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblMarkTarget.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblMarkTarget.Location = new System.Drawing.Point(62, 470);
			this.lblMarkTarget.Name = StringTable.GetString(6864);
			this.lblMarkTarget.Size = new System.Drawing.Size(422, 24);
			this.lblMarkTarget.TabIndex = 44;
			this.lblMarkTarget.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMarkCaption
			// 
			this.lblMarkCaption.AutoSize = true;
			this.lblMarkCaption.Location = new System.Drawing.Point(2, 476);
			this.lblMarkCaption.Name = StringTable.GetString(2572);
			this.lblMarkCaption.Size = new System.Drawing.Size(61, 13);
			this.lblMarkCaption.TabIndex = 43;
			this.lblMarkCaption.Text = StringTable.GetString(6895);
			// 
			// picModeBack
			// 
			this.picModeBack.BackColor = System.Drawing.Color.CadetBlue;
			this.picModeBack.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picModeBack.Location = new System.Drawing.Point(120, 5);
			this.picModeBack.Name = StringTable.GetString(6920);
			this.picModeBack.Size = new System.Drawing.Size(251, 38);
			this.picModeBack.TabIndex = 46;
			this.picModeBack.TabStop = false;
			// 
			// myThumbMarks
			// 
			this.myThumbMarks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.myThumbMarks.BackColor = System.Drawing.SystemColors.Control;
			this.myThumbMarks.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.myThumbMarks.DelimiterForRange = StringTable.GetString(6943);
			this.myThumbMarks.DisabledBarColor = System.Drawing.Color.Gray;
			this.myThumbMarks.DisabledRangeLabelColor = System.Drawing.Color.Gray;
			this.myThumbMarks.GapFromLeftMargin = 0u;
			this.myThumbMarks.GapFromRightMargin = 0u;
			this.myThumbMarks.HeightOfThumb = 20F;
			this.myThumbMarks.InFocusBarColor = System.Drawing.Color.Red;
			this.myThumbMarks.InFocusRangeLabelColor = System.Drawing.Color.Green;
			this.myThumbMarks.LabelFont = new System.Drawing.Font(StringTable.GetString(6946), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.myThumbMarks.LeftThumbImagePath = null;
			this.myThumbMarks.Location = new System.Drawing.Point(4, 503);
			this.myThumbMarks.MiddleBarWidth = 3u;
			this.myThumbMarks.Name = StringTable.GetString(6987);
			this.myThumbMarks.OutputStringFontColor = System.Drawing.Color.Black;
			this.myThumbMarks.Range1 = StringTable.GetString(7028);
			this.myThumbMarks.Range2 = StringTable.GetString(7031);
			this.myThumbMarks.RangeString = "";
			this.myThumbMarks.RangeValues = StringTable.GetString(7034);
			this.myThumbMarks.RightThumbImagePath = null;
			this.myThumbMarks.Size = new System.Drawing.Size(480, 53);
			this.myThumbMarks.TabIndex = 35;
			this.myThumbMarks.ThumbColor = System.Drawing.Color.Maroon;
			this.myThumbMarks.WidthOfThumb = 5F;
			this.myThumbMarks.XMLFileName = null;
			this.myThumbMarks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.myThumbMarks_MouseDown);
			this.myThumbMarks.MouseUp += new System.Windows.Forms.MouseEventHandler(this.myThumbMarks_MouseUp);
			// 
			// picAnyBack
			// 
			this.picAnyBack.BackColor = System.Drawing.Color.SlateGray;
			this.picAnyBack.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picAnyBack.Location = new System.Drawing.Point(25, 5);
			this.picAnyBack.Name = StringTable.GetString(7113);
			this.picAnyBack.Size = new System.Drawing.Size(92, 38);
			this.picAnyBack.TabIndex = 47;
			this.picAnyBack.TabStop = false;
			// 
			// ShemaMenControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblMarkTarget);
			this.Controls.Add(this.lblMarkCaption);
			this.Controls.Add(this.radModeBody);
			this.Controls.Add(this.radModeAny);
			this.Controls.Add(this.radModeTwo);
			this.Controls.Add(this.radModeOne);
			this.Controls.Add(this.panelShema);
			this.Controls.Add(this.btnClearAll);
			this.Controls.Add(this.grpPlayMode);
			this.Controls.Add(this.LblSelecState);
			this.Controls.Add(this.myThumbMarks);
			this.Controls.Add(this.btnTrimSelection);
			this.Controls.Add(this.barProgress);
			this.Controls.Add(this.btnStop);
			this.Controls.Add(this.btnLoopCtrl);
			this.Controls.Add(this.lblPlayIndex);
			this.Controls.Add(this.btnStepFor);
			this.Controls.Add(this.btnStepBack);
			this.Controls.Add(this.picModeBack);
			this.Controls.Add(this.picAnyBack);
			this.Name = StringTable.GetString(7136);
			this.Size = new System.Drawing.Size(491, 752);
			((System.ComponentModel.ISupportInitialize)(this.barProgress)).EndInit();
			this.panelShema.ResumeLayout(false);
			this.panelShema.PerformLayout();
			this.grpPlayMode.ResumeLayout(false);
			this.grpPlayMode.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picModeBack)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picAnyBack)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

	} // ShemaMenControl
} // DorroDex
