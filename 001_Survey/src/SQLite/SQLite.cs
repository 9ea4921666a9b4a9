using System;

namespace SQLite
{
	[Flags]
	public enum SQLiteOpenFlags
	{
		ReadOnly           = 1, 
		ReadWrite          = 2, 
		Create             = 4, 
		NoMutex            = 0x8000, 
		FullMutex          = 0x10000,
		SharedCache        = 0x20000,
		PrivateCache       = 0x40000,
		ProtectionComplete = 0x00100000,
		ProtectionCompleteUnlessOpen = 0x00200000,
		ProtectionCompleteUntilFirstUserAuthentication = 0x00300000,
		ProtectionNone     = 0x00400000
	}

	[Flags]
	public enum CreateFlags
	{
		None            = 0,
		ImplicitPK      = 1,
		ImplicitIndex   = 2,
		AllImplicit     = 3,

		AutoIncPK       = 4,
		
		FullTextSearch3 = 0x100,
		FullTextSearch4 = 0x200
	}

	public enum CreateTableResult
	{
		Created = 0,
		Migrated = 1
	}
}

namespace SQLite
{
	public enum NotifyTableChangedAction
	{
		Insert,
		Update,
		Delete,
	}
}

namespace Survey.mobileapi
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute ("XamarinStudio", "8.3.11.1")]
	public delegate void ADD_QuestionsCompletedEventHandler(object sender, ADD_QuestionsCompletedEventArgs e);
	[System.CodeDom.Compiler.GeneratedCodeAttribute ("XamarinStudio", "8.3.11.1")]
	public delegate void Add_SurveyCompletedEventHandler(object sender, Add_SurveyCompletedEventArgs e);
	[System.CodeDom.Compiler.GeneratedCodeAttribute ("XamarinStudio", "8.3.11.1")]
	public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);
	[System.CodeDom.Compiler.GeneratedCodeAttribute ("XamarinStudio", "8.3.11.1")]
	public delegate void RegisterCompletedEventHandler(object sender, RegisterCompletedEventArgs e);
	[System.CodeDom.Compiler.GeneratedCodeAttribute ("XamarinStudio", "8.3.11.1")]
	public delegate void Select_A_S_UniqueCompletedEventHandler(object sender, Select_A_S_UniqueCompletedEventArgs e);
	[System.CodeDom.Compiler.GeneratedCodeAttribute ("XamarinStudio", "8.3.11.1")]
	public delegate void Select_QuestionsCompletedEventHandler(object sender, Select_QuestionsCompletedEventArgs e);
	[System.CodeDom.Compiler.GeneratedCodeAttribute ("XamarinStudio", "8.3.11.1")]
	public delegate void Select_SurveyCompletedEventHandler(object sender, Select_SurveyCompletedEventArgs e);
}
