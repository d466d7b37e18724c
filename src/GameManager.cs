using UnityEngine;

/// <summary>
/// A plain class rather than a MonoBehaviour, created on first use; its fields live only in memory
/// unless a caller saves them to PlayerPrefs.
/// </summary>
public class GameManager
{
	private static GameManager instance;
	public bool b_FirstTimeGame;
	public bool b_IsFirstTime;
	public bool b_ratingDialogShown;

	public int i_SelectedSticker;
	public int i_SelectedAddon;
	public int i_SelectedLight;
	public int i_SelectedSmiley;
	public int i_SelectedBg;
	public Vector3 v_LastPosition = Vector3.zero;
	public Vector3 v_CurrentPosition = Vector3.zero;
	public int holeNumber;
	public int sprite_Change_Value;
	public int stop_Number;
	public int color_ative1;
	public int color_ative2;
	public int color_ative3;
	public int color_ative4;
	public int color_ative5;
	public int color_ative6;
	public int color_ative7;
	public int color_ative8;
	public int color_ative9;
	public int color_ative10;
	public bool b_OneDirtDone;
	public bool b_TwoDirtDone;
	public bool b_ThreeDirtDone;
	public bool b_FourDirtDone;
	public bool b_FiveDirtDone;
	public bool b_SixDirtDone;
	public bool b_DirstCompleted;
	public bool b_SecondTyreDone;
	public bool b_ThirdTyreDone;
	public bool b_FirstTyreDone;
	public bool b_AllTyreDone;
	public bool b_SoapFirstPos;
	public bool b_SoapCompleted;
	public bool b_SoapUpdateStopper;
	public bool b_WaterShowerDone;
	public bool b_WaterShowerFirst;
	public bool b_WaterCompleted;
	public bool b_TowelDone;
	public bool b_TowelCompleted;
	public bool b_ShinerDone;
	public bool b_ShinerCompleted;
	public bool b_CrackFirstDone;
	public bool b_CrackSecondDone;
	public bool b_AllCrackDone;
	public bool b_ExitDialogEnable;
	public bool b_BtnEnabled;

	public bool depthMaskObjectNotInstansited;
	public bool isBlackWire;
	public bool isBlackWireDone;
	public bool isBlueWire;
	public bool isBlueWireDone;
	public bool isGreenWire;
	public bool isGreenwireDone;
	public bool isRedWire;
	public bool isRedWireDone;
	public bool isYellowWire;
	public bool isYellowWireDone;
	public bool car2_unlock=true;
	public bool car3_unlock=true;
	public bool car4_unlock=true;
	public bool tire4_unlock=true;
	public bool tire5_unlock=true;
	public bool tire6_unlock=true;
	public bool tire7_unlock=true;
	public bool tire8_unlock=true;
	public bool tire9_unlock=true;
	public bool tire10_unlock=true;
	public bool color4_unlock=true;
	public bool color5_unlock=true;
	public bool color6_unlock=true;
	public bool color7_unlock=true;
	public bool color8_unlock=true;
	public bool color9_unlock=true;
	public bool color10_unlock=true;
	public int continue_1;
	public int continue_2;
	public int continue_3;
	public int continue_4;
	public float green_Img1;
	public float green_Img2;
	/// <summary>
	/// Car 3 progress, raised in steps of 0.2 up to at least 1 and saved as "green_image3".
	/// </summary>
	public float green_Img3;
	public float green_Img4;
	public float green_Img5;

	//UI
	public float fill_amount_engine_circle;
	public float fill_amount_battery_circle;
	public float fill_amount_petrol_circle;
	public float fill_amount_wire_frame_circle;

	public int final_scene1;
	public int final_scene2;
	public int final_scene3;
	public int final_scene4;
	public int final_scene5;
	public int final_scene6;

	public int i_TruckNo=1; // i_TruckNo is used the no of the character in the sprite sheet
	public int i_TruckColorNo =3; // i_TruckColorNo is used the no of the character color in the sprite sheet

	public int i_SelectedCar=1;  // i_SelectedCar is used to change the character sprite sheet
	public int i_SelectedColor =1; // i_SelectedColor is used to change the car character

	public int i_SelectedTyre =1; // i_SelectedTyre is used to change the color to the tyre
	public int imageNumber=1; // imageNumber is used to update the scene no in scene updation

	public int carNumber=1;// carNumber is used to change the character sprite number
	public int carColorNumber=1;// carColorNumber  is used to change the color of the car character sprite

	public int tireNumber =1; // tireNumber is used to change the tyre color no

	public int sticker_Number=1;
	public int emoji_Number=1;
	public int sticker = 1;
	public int sticker1 = 1;
	public int newCarNumber=1;
	public int coin_score=1;
	public int star_score=1;

	public int green_image1_2f=2; // [Car 1 [green_image1_2f]]
	public int green_image1_4f=4; // [Car 1 [green_image1_4f]]
	public int green_image1_6f=6; // [Car 1 [green_image1_6f]]
	public int green_image1_8f=8; // [Car 1 [green_image1_8f]]
	public int green_image1_10f=10; // [Car 1 [green_image1_10f]]

	public int green_image2_2f=2; // [Car 2 [green_image2_2f]]
	public int green_image2_4f=4; // [Car 2 [green_image2_4f]]
	public int green_image2_6f=6; // [Car 2 [green_image2_6f]]
	public int green_image2_8f=8; // [Car 2 [green_image2_8f]]
	public int green_image2_10f=10; // [Car 2 [green_image2_10f]]

	/// <summary>
	/// Changed to 22 in CollissionScript after car 3's first reward and saved under
	/// "green_image3_2f".
	/// </summary>
	public int green_image3_2f=2; // [Car 3 [green_image3_2f]]
	public int green_image3_4f=4; // [Car 3 [green_image3_4f]]
	public int green_image3_6f=6; // [Car 3 [green_image3_6f]]
	public int green_image3_8f=8; // [Car 3 [green_image3_8f]]
	public int green_image3_10f=10; // [Car 3 [green_image3_10f]]

	public int green_image4_2f=2; // [Car 4 [green_image4_2f]]
	public int green_image4_4f=4; // [Car 4 [green_image4_4f]]
	public int green_image4_6f=6; // [Car 4 [green_image4_6f]]
	public int green_image4_8f=8; // [Car 4 [green_image4_8f]]
	public int green_image4_10f=10; // [Car 4 [green_image4_10f]]

	public int green_image5_2f=2; // [Car 5 [green_image5_2f]]
	public int green_image5_4f=4; // [Car 5 [green_image5_4f]]
	public int green_image5_6f=6; // [Car 5 [green_image5_6f]]
	public int green_image5_8f=8; // [Car 5 [green_image5_8f]]
	public int green_image5_10f=10; // [Car 5 [green_image5_10f]]

	public bool arrow_pertrol_need=true;
	public bool spinner_rotation_on_off=true;

	public float cloud_pop_up_timer;
	public bool cloud_pop_up_bool;
	public float cloud_pop_up_scale;
	public int spinner_counter_timer;

	public float tk2dCamera_Position_X;
	public float f_StickerX;
	public float f_StickerY;
	public float f_SmileyX;
	public float f_SmileyY;
	public float f_AddonX;
	public float f_AddonY;
	public float f_SoapDummyValue;
	public float f_ShowerDummyValue;
	public bool isCarrotEnabled;
	public GameObject HandObject;
	public string s_DialogObjectName = string.Empty;

	public bool emojies_use_non;
	public bool stickers_use_non;

	private GameManager ()
	{
	}

	/// <summary>
	/// Lazily created and not thread-safe; that holds because Unity calls scripts on the main
	/// thread.
	/// </summary>
	public static GameManager Instance {
		get {
			if (instance == null) {
				instance = new GameManager ();
			}
			return instance;
		}
	}
}
