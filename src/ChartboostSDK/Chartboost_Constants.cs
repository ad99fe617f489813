public enum TouchPosition {
		Top,
		Middle,
		Bottom,
		TopLeft,
		TopRight,
		MiddleLeft,
		MiddleRight,
		BottomLeft,
		BottomRight
	}

namespace ChartboostSDK
{
	public enum CBImpressionError
	{
		Internal = 0,
		InternetUnavailable = 1,
		TooManyConnections = 2,
		WrongOrientation = 3,
		FirstSessionInterstitialsDisabled = 4,
		NetworkFailure = 5,
		NoAdFound = 6,
        ImpressionAlreadyVisible = 8,
        NoHostActivity = 9,
        UserCancellation = 10,
        InvalidLocation = 11,
        VideoUnAvailable = 12,
        VideoIdMissing = 13,
        ErrorPlayingVideo = 14,
        InvalidResponse = 15,
        AssetsDownloadFailure = 16,
        ErrorCreatingView = 17,
        ErrorDisplayingView = 18
	}
	

	public enum CBLevelType
	{
		/** The current highest level reached by the user. Only use if the user has progressed to uncharted (new) territory. */
		HIGHEST_LEVEL_REACHED = 1,

		/** The level/area that the user is currently playing in can be terrain, zone, stage or something that provides context around the current gameplay. */
		CURRENT_AREA = 2,

		/** The current level reached by the user in the main character, e.g. In Order and Chaos Online, this is the character's level. */
		CHARACTER_LEVEL = 3,

		/** Other sequential levels in your game. Only use this level if none of the above three best describe the level being submitted. */
		OTHER_SEQUENTIAL = 4,

		/** Non-sequencial/linear level. For example, in an open-world game like Grand Theft Auto 3: Vice City, the various jobs are non-sequential. 
		 * Usually achievements, special deeds, tasks, actions, etc... can also be considered non-sequential levels. */
		OTHER_NONSEQUENTIAL = 5
	}
    public enum CBStatusBarBehavior
    {
    Ignore = 0,
    RespectButtons = 1,
    Respect = 2
    }
}
