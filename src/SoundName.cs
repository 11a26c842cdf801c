/// <summary>
/// Every sound the game plays by name through ProjectManager and SoundManager.
/// </summary>
public enum SoundName {
	spray,
	bandage,
	baby_crying,
	its_a_boy,
	its_a_girl,
	buttonpress,
	dragdrop,
	cotton,
	marker,
	skin_cut,
	remove_layer,
	blood_sucking,
	stich,
	puch,
	mainmenu,
	selection,
	gameplay,
	logo,
	carstart,
	carrun,
	carbreak,
	carmove,
	girlswalk
}
