namespace Torderel.Framework.ObjectBuilder
{
	using System.CodeDom.Compiler;

	[GeneratedCode("DFL Zero Reflection Optimizer mgen.exe", "4.0.0.0")]
	public static class ZeroReflectionOptimizer
	{
		public static IZeroReflectionProvider GetZeroReflectionProvider(System.Type reflectedType)
		{
			if (reflectedType == typeof(global::Torderel.SolvaVel.Presentation.MandantKasseView)) { return new global::Torderel.Framework.ObjectBuilder.Generated.TorderelSolvaVelPresentationMandantKasseView_ZeroReflectionProvider(); }
			if (reflectedType == typeof(global::Torderel.SolvaVel.Presentation.MandantView)) { return new global::Torderel.Framework.ObjectBuilder.Generated.TorderelSolvaVelPresentationMandantView_ZeroReflectionProvider(); }
			if (reflectedType == typeof(global::Torderel.SolvaVel.Presentation.NeuDetailsControl)) { return new global::Torderel.Framework.ObjectBuilder.Generated.TorderelSolvaVelPresentationNeuDetailsControl_ZeroReflectionProvider(); }
			if (reflectedType == typeof(global::Torderel.SolvaVel.Presentation.Neuanlage2View)) { return new global::Torderel.Framework.ObjectBuilder.Generated.TorderelSolvaVelPresentationNeuanlage2View_ZeroReflectionProvider(); }
			if (reflectedType == typeof(global::Torderel.SolvaVel.Presentation.RwBrowsingView)) { return new global::Torderel.Framework.ObjectBuilder.Generated.TorderelSolvaVelPresentationRwBrowsingView_ZeroReflectionProvider(); }
			if (reflectedType == typeof(global::Torderel.SolvaVel.Presentation.StartView)) { return new global::Torderel.Framework.ObjectBuilder.Generated.TorderelSolvaVelPresentationStartView_ZeroReflectionProvider(); }
			return null;
		}
	}
}

namespace Torderel.Framework.ObjectBuilder.Generated
{
	using System.CodeDom.Compiler;

	[GeneratedCode("DFL Zero Reflection Optimizer mgen.exe", "4.0.0.0")]
	public sealed class TorderelSolvaVelPresentationMandantKasseView_ZeroReflectionProvider : IZeroReflectionProvider
	{
		public object BuildUp(global::Torderel.Framework.ObjectBuilder.IBuilderContext context, global::System.Type typeToBuild, object alreadyExisting, string idToBuild)
		{
			global::Torderel.Framework.WorkItemModel.WorkItem workItem0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.WorkItemModel.WorkItem>(context, null);
			bool bool0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.IsSingleton(context, typeToBuild, idToBuild);
			if (bool0)
			{
				global::Torderel.Framework.ObjectBuilder.DependencyResolutionLocatorKey dependencyResolutionLocatorKey1 = new global::Torderel.Framework.ObjectBuilder.DependencyResolutionLocatorKey(typeToBuild, idToBuild);
				if (context.Locator.Contains(dependencyResolutionLocatorKey1, global::Torderel.Framework.ObjectBuilder.SearchMode.Local))
				{
					return context.Locator.Get(dependencyResolutionLocatorKey1);
				}
			}
			global::Torderel.SolvaVel.Presentation.MandantKasseView mandantKasseView = (alreadyExisting != null) ? ((global::Torderel.SolvaVel.Presentation.MandantKasseView) alreadyExisting) : global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.HandleRemoteServiceCreation(context, typeToBuild, idToBuild) as global::Torderel.SolvaVel.Presentation.MandantKasseView ?? new global::Torderel.SolvaVel.Presentation.MandantKasseView();
			if (bool0)
			{
				global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.RegisterObject(context, typeToBuild, mandantKasseView, idToBuild);
			}
			object o0 = (new global::Torderel.Framework.ObjectBuilder.DependencyAttribute() {
				NotPresentBehavior = global::Torderel.Framework.ObjectBuilder.NotPresentBehavior.CreateNew
			}).CreateParameter(typeof(global::Torderel.SolvaVel.Presentation.MandantController)).GetValue(context);
			mandantKasseView.Controller = (global::Torderel.SolvaVel.Presentation.MandantController) o0;
			global::Torderel.Framework.WorkItemModel.WorkItem c1 = workItem0;
			c1.EventTopics["topic://IActionManager/ActivateActionContext"].AddPublication(mandantKasseView, "ActivateActionContext", c1, global::Torderel.Framework.EventModel.PublicationScope.Global);
			global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.HandleSmartPart(context, typeToBuild, mandantKasseView, idToBuild, false);
			global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.HandleObjectBuiltNotification(context, mandantKasseView, false);
			global::Torderel.Framework.ActionModel.IActionManager actionManager0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.ActionModel.IActionManager>(context, null);
			global::Torderel.Framework.ActionModel.IActionSourceHost actionSourceHost0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.ActionModel.IActionSourceHost>(context, null);
			global::Torderel.Framework.ActionModel.IActionContext actionContext0 = global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.BuildActionContext(actionManager0, "View", false, "");
			if (actionContext0 != null)
			{
				global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.BuildActionStatus(actionManager0, actionSourceHost0, actionContext0, "Main.Anlegen", mandantKasseView, "CanAnlegen");
			}
			return mandantKasseView;
		}

		public object TearDown(global::Torderel.Framework.ObjectBuilder.IBuilderContext context, object item, global::System.Type type)
		{
			global::Torderel.SolvaVel.Presentation.MandantKasseView mandantKasseView0 = (global::Torderel.SolvaVel.Presentation.MandantKasseView) item;
			global::Torderel.Framework.ActionModel.IActionManager actionManager0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.ActionModel.IActionManager>(context, null);
			if (actionManager0 != null)
			{
				global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.RemoveActionContext(actionManager0.GetActionContextLevel("View"), mandantKasseView0);
				global::Torderel.Framework.ActionModel.IActionSourceHost actionSourceHost0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.ActionModel.IActionSourceHost>(context, null);
			}
			global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.HandleObjectBuiltNotification(context, mandantKasseView0, true);
			global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.HandleSmartPart(context, type, mandantKasseView0, null, true);
			global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.WorkItemModel.WorkItem>(context, null).EventTopics["topic://IActionManager/ActivateActionContext"].RemovePublication(mandantKasseView0, "ActivateActionContext");
			return mandantKasseView0;
		}
	}

	[GeneratedCode("DFL Zero Reflection Optimizer mgen.exe", "4.0.0.0")]
	public sealed class TorderelSolvaVelPresentationMandantView_ZeroReflectionProvider : IZeroReflectionProvider
	{
		public object BuildUp(global::Torderel.Framework.ObjectBuilder.IBuilderContext context, global::System.Type typeToBuild, object alreadyExisting, string idToBuild)
		{
			global::Torderel.Framework.WorkItemModel.WorkItem workItem0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.WorkItemModel.WorkItem>(context, null);
			bool bool0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.IsSingleton(context, typeToBuild, idToBuild);
			if (bool0)
			{
				global::Torderel.Framework.ObjectBuilder.DependencyResolutionLocatorKey dependencyResolutionLocatorKey1 = new global::Torderel.Framework.ObjectBuilder.DependencyResolutionLocatorKey(typeToBuild, idToBuild);
				if (context.Locator.Contains(dependencyResolutionLocatorKey1, global::Torderel.Framework.ObjectBuilder.SearchMode.Local))
				{
					return context.Locator.Get(dependencyResolutionLocatorKey1);
				}
			}
			global::Torderel.SolvaVel.Presentation.MandantView mandantView = (alreadyExisting != null) ? ((global::Torderel.SolvaVel.Presentation.MandantView) alreadyExisting) : global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.HandleRemoteServiceCreation(context, typeToBuild, idToBuild) as global::Torderel.SolvaVel.Presentation.MandantView ?? new global::Torderel.SolvaVel.Presentation.MandantView();
			if (bool0)
			{
				global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.RegisterObject(context, typeToBuild, mandantView, idToBuild);
			}
			object o0 = (new global::Torderel.Framework.ObjectBuilder.DependencyAttribute() {
				NotPresentBehavior = global::Torderel.Framework.ObjectBuilder.NotPresentBehavior.CreateNew
			}).CreateParameter(typeof(global::Torderel.SolvaVel.Presentation.MandantController)).GetValue(context);
			mandantView.Controller = (global::Torderel.SolvaVel.Presentation.MandantController) o0;
			global::Torderel.Framework.WorkItemModel.WorkItem c1 = workItem0;
			c1.EventTopics["topic://IActionManager/ActivateActionContext"].AddPublication(mandantView, "ActivateActionContext", c1, global::Torderel.Framework.EventModel.PublicationScope.Global);
			global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.HandleSmartPart(context, typeToBuild, mandantView, idToBuild, false);
			global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.HandleObjectBuiltNotification(context, mandantView, false);
			global::Torderel.Framework.ActionModel.IActionManager actionManager0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.ActionModel.IActionManager>(context, null);
			global::Torderel.Framework.ActionModel.IActionSourceHost actionSourceHost0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.ActionModel.IActionSourceHost>(context, null);
			global::Torderel.Framework.ActionModel.IActionContext actionContext0 = global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.BuildActionContext(actionManager0, "View", false, "");
			if (actionContext0 != null)
			{
				global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.BuildActionStatus(actionManager0, actionSourceHost0, actionContext0, "Main.Anlegen", mandantView, "CanAnlegen");
			}
			return mandantView;
		}

		public object TearDown(global::Torderel.Framework.ObjectBuilder.IBuilderContext context, object item, global::System.Type type)
		{
			global::Torderel.SolvaVel.Presentation.MandantView mandantView0 = (global::Torderel.SolvaVel.Presentation.MandantView) item;
			global::Torderel.Framework.ActionModel.IActionManager actionManager0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.ActionModel.IActionManager>(context, null);
			if (actionManager0 != null)
			{
				global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.RemoveActionContext(actionManager0.GetActionContextLevel("View"), mandantView0);
			}
			global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.HandleObjectBuiltNotification(context, mandantView0, true);
			global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.HandleSmartPart(context, type, mandantView0, null, true);
			global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.WorkItemModel.WorkItem>(context, null).EventTopics["topic://IActionManager/ActivateActionContext"].RemovePublication(mandantView0, "ActivateActionContext");
			return mandantView0;
		}
	}

	[GeneratedCode("DFL Zero Reflection Optimizer mgen.exe", "4.0.0.0")]
	public sealed class TorderelSolvaVelPresentationNeuDetailsControl_ZeroReflectionProvider : IZeroReflectionProvider
	{
		public object BuildUp(global::Torderel.Framework.ObjectBuilder.IBuilderContext context, global::System.Type typeToBuild, object alreadyExisting, string idToBuild)
		{
			global::Torderel.Framework.WorkItemModel.WorkItem workItem0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.WorkItemModel.WorkItem>(context, null);
			bool bool0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.IsSingleton(context, typeToBuild, idToBuild);
			if (bool0)
			{
				global::Torderel.Framework.ObjectBuilder.DependencyResolutionLocatorKey dependencyResolutionLocatorKey1 = new global::Torderel.Framework.ObjectBuilder.DependencyResolutionLocatorKey(typeToBuild, idToBuild);
				if (context.Locator.Contains(dependencyResolutionLocatorKey1, global::Torderel.Framework.ObjectBuilder.SearchMode.Local))
				{
					return context.Locator.Get(dependencyResolutionLocatorKey1);
				}
			}
			global::Torderel.SolvaVel.Presentation.NeuDetailsControl neuDetailsControl = (alreadyExisting != null) ? ((global::Torderel.SolvaVel.Presentation.NeuDetailsControl) alreadyExisting) : global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.HandleRemoteServiceCreation(context, typeToBuild, idToBuild) as global::Torderel.SolvaVel.Presentation.NeuDetailsControl ?? new global::Torderel.SolvaVel.Presentation.NeuDetailsControl(workItem0.Services.Get<global::Torderel.Framework.PresentationModel.UIWorkItem>(true), workItem0.Services.Get<global::Torderel.Framework.PresentationModel.IPresentationManager>(true));
			if (bool0)
			{
				global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.RegisterObject(context, typeToBuild, neuDetailsControl, idToBuild);
			}
			global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.HandleSmartPart(context, typeToBuild, neuDetailsControl, idToBuild, false);
			global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.HandleObjectBuiltNotification(context, neuDetailsControl, false);
			return neuDetailsControl;
		}

		public object TearDown(global::Torderel.Framework.ObjectBuilder.IBuilderContext context, object item, global::System.Type type)
		{
			global::Torderel.SolvaVel.Presentation.NeuDetailsControl neuDetailsControl0 = (global::Torderel.SolvaVel.Presentation.NeuDetailsControl) item;
			global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.HandleObjectBuiltNotification(context, neuDetailsControl0, true);
			global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.HandleSmartPart(context, type, neuDetailsControl0, null, true);
			return neuDetailsControl0;
		}
	}

	[GeneratedCode("DFL Zero Reflection Optimizer mgen.exe", "4.0.0.0")]
	public sealed class TorderelSolvaVelPresentationNeuanlage2View_ZeroReflectionProvider : IZeroReflectionProvider
	{
		public object BuildUp(global::Torderel.Framework.ObjectBuilder.IBuilderContext context, global::System.Type typeToBuild, object alreadyExisting, string idToBuild)
		{
			global::Torderel.Framework.WorkItemModel.WorkItem workItem0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.WorkItemModel.WorkItem>(context, null);
			bool bool0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.IsSingleton(context, typeToBuild, idToBuild);
			if (bool0)
			{
				global::Torderel.Framework.ObjectBuilder.DependencyResolutionLocatorKey dependencyResolutionLocatorKey1 = new global::Torderel.Framework.ObjectBuilder.DependencyResolutionLocatorKey(typeToBuild, idToBuild);
				if (context.Locator.Contains(dependencyResolutionLocatorKey1, global::Torderel.Framework.ObjectBuilder.SearchMode.Local))
				{
					return context.Locator.Get(dependencyResolutionLocatorKey1);
				}
			}
			global::Torderel.SolvaVel.Presentation.Neuanlage2View neuanlage2View = (alreadyExisting != null) ? ((global::Torderel.SolvaVel.Presentation.Neuanlage2View) alreadyExisting) : global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.HandleRemoteServiceCreation(context, typeToBuild, idToBuild) as global::Torderel.SolvaVel.Presentation.Neuanlage2View ?? new global::Torderel.SolvaVel.Presentation.Neuanlage2View(workItem0.Services.Get<global::Torderel.Framework.PresentationModel.UIWorkItem>(true), workItem0.Services.Get<global::Torderel.Framework.PresentationModel.IPresentationManager>(true));
			if (bool0)
			{
				global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.RegisterObject(context, typeToBuild, neuanlage2View, idToBuild);
			}
			object o0 = (new global::Torderel.Framework.StateModel.StateAttribute("Stammdaten")).CreateParameter(typeof(global::Torderel.SolvaVel.Interface.Stammdaten)).GetValue(context);
			neuanlage2View.StammdatenInfo = (global::Torderel.SolvaVel.Interface.Stammdaten) o0;
			global::Torderel.Framework.WorkItemModel.WorkItem c1 = workItem0;
			c1.EventTopics["topic://IActionManager/ActivateActionContext"].AddPublication(neuanlage2View, "ActivateActionContext", c1, global::Torderel.Framework.EventModel.PublicationScope.Global);
			global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.HandleSmartPart(context, typeToBuild, neuanlage2View, idToBuild, false);
			global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.HandleObjectBuiltNotification(context, neuanlage2View, false);
			global::Torderel.Framework.ActionModel.IActionManager actionManager0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.ActionModel.IActionManager>(context, null);
			global::Torderel.Framework.ActionModel.IActionSourceHost actionSourceHost0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.ActionModel.IActionSourceHost>(context, null);
			global::Torderel.Framework.ActionModel.IActionContext actionContext0 = global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.BuildActionContext(actionManager0, "View", false, "");
			if (actionContext0 != null)
			{
				global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.BuildActionStatus(actionManager0, actionSourceHost0, actionContext0, "Main.Next", neuanlage2View, "CanAnlegen");
			}
			return neuanlage2View;
		}

		public object TearDown(global::Torderel.Framework.ObjectBuilder.IBuilderContext context, object item, global::System.Type type)
		{
			global::Torderel.SolvaVel.Presentation.Neuanlage2View neuanlage2View0 = (global::Torderel.SolvaVel.Presentation.Neuanlage2View) item;
			global::Torderel.Framework.ActionModel.IActionManager actionManager0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.ActionModel.IActionManager>(context, null);
			if (actionManager0 != null)
			{
				global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.RemoveActionContext(actionManager0.GetActionContextLevel("View"), neuanlage2View0);
				global::Torderel.Framework.ActionModel.IActionSourceHost actionSourceHost0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.ActionModel.IActionSourceHost>(context, null);
			}
			global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.HandleObjectBuiltNotification(context, neuanlage2View0, true);
			global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.HandleSmartPart(context, type, neuanlage2View0, null, true);
			global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.WorkItemModel.WorkItem>(context, null).EventTopics["topic://IActionManager/ActivateActionContext"].RemovePublication(neuanlage2View0, "ActivateActionContext");
			return neuanlage2View0;
		}
	}

	[GeneratedCode("DFL Zero Reflection Optimizer mgen.exe", "4.0.0.0")]
	public sealed class TorderelSolvaVelPresentationRwBrowsingView_ZeroReflectionProvider : IZeroReflectionProvider
	{
		public object BuildUp(global::Torderel.Framework.ObjectBuilder.IBuilderContext context, global::System.Type typeToBuild, object alreadyExisting, string idToBuild)
		{
			global::Torderel.Framework.WorkItemModel.WorkItem workItem0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.WorkItemModel.WorkItem>(context, null);
			bool bool0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.IsSingleton(context, typeToBuild, idToBuild);
			if (bool0)
			{
				global::Torderel.Framework.ObjectBuilder.DependencyResolutionLocatorKey dependencyResolutionLocatorKey1 = new global::Torderel.Framework.ObjectBuilder.DependencyResolutionLocatorKey(typeToBuild, idToBuild);
				if (context.Locator.Contains(dependencyResolutionLocatorKey1, global::Torderel.Framework.ObjectBuilder.SearchMode.Local))
				{
					return context.Locator.Get(dependencyResolutionLocatorKey1);
				}
			}
			global::Torderel.SolvaVel.Presentation.RwBrowsingView rwBrowsingView = (alreadyExisting != null) ? ((global::Torderel.SolvaVel.Presentation.RwBrowsingView) alreadyExisting) : global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.HandleRemoteServiceCreation(context, typeToBuild, idToBuild) as global::Torderel.SolvaVel.Presentation.RwBrowsingView ?? new global::Torderel.SolvaVel.Presentation.RwBrowsingView(workItem0.Services.Get<global::Torderel.Framework.PresentationModel.UIWorkItem>(true), workItem0.Services.Get<global::Torderel.Framework.ActionModel.IActionManager>(true));
			if (bool0)
			{
				global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.RegisterObject(context, typeToBuild, rwBrowsingView, idToBuild);
			}
			object o0 = (new global::Torderel.Framework.ObjectBuilder.DependencyAttribute() {
				NotPresentBehavior = global::Torderel.Framework.ObjectBuilder.NotPresentBehavior.CreateNew
			}).CreateParameter(typeof(global::Torderel.SolvaVel.Presentation.RechnungswesenBrowsingController)).GetValue(context);
			rwBrowsingView.Controller = (global::Torderel.SolvaVel.Presentation.RechnungswesenBrowsingController) o0;
			global::Torderel.Framework.WorkItemModel.WorkItem c1 = workItem0;
			c1.EventTopics["topic://IActionManager/ActivateActionContext"].AddPublication(rwBrowsingView, "ActivateActionContext", c1, global::Torderel.Framework.EventModel.PublicationScope.Global);
			global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.HandleSmartPart(context, typeToBuild, rwBrowsingView, idToBuild, false);
			global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.HandleObjectBuiltNotification(context, rwBrowsingView, false);
			global::Torderel.Framework.ActionModel.IActionManager actionManager0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.ActionModel.IActionManager>(context, null);
			global::Torderel.Framework.ActionModel.IActionSourceHost actionSourceHost0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.ActionModel.IActionSourceHost>(context, null);
			global::Torderel.Framework.ActionModel.IActionContext actionContext0 = global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.BuildActionContext(actionManager0, "View", false, "");
			if (actionContext0 != null)
			{
				global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.BuildActionStatus(actionManager0, actionSourceHost0, actionContext0, "Kasse.AllYears", rwBrowsingView, "AllStatus");
				(global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.BuildActionTarget(actionManager0, actionSourceHost0, actionContext0, "Kasse.AllYears", rwBrowsingView).AddNewCommand(rwBrowsingView, "AllYears", typeof(global::Torderel.Framework.ActionModel.CommandExecuter)) as global::Torderel.Framework.ActionModel.CommandExecuter).CanExecuteAsync = false;
				(global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.BuildActionTarget(actionManager0, actionSourceHost0, actionContext0, "Kasse.CurrentCalendarYear", rwBrowsingView).AddNewCommand(rwBrowsingView, "CurrentCalendarYear", typeof(global::Torderel.Framework.ActionModel.CommandExecuter)) as global::Torderel.Framework.ActionModel.CommandExecuter).CanExecuteAsync = false;
				global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.BuildActionStatus(actionManager0, actionSourceHost0, actionContext0, "Kasse.CurrentCalendarYear", rwBrowsingView, "CurrentCalendarYearStatus");
				(global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.BuildActionTarget(actionManager0, actionSourceHost0, actionContext0, "Kasse.CurrentProcessingYear", rwBrowsingView).AddNewCommand(rwBrowsingView, "CurrentProcessingYear", typeof(global::Torderel.Framework.ActionModel.CommandExecuter)) as global::Torderel.Framework.ActionModel.CommandExecuter).CanExecuteAsync = false;
				(global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.BuildActionTarget(actionManager0, actionSourceHost0, actionContext0, "Kasse.Last3ProcessingYears", rwBrowsingView).AddNewCommand(rwBrowsingView, "Last3Years", typeof(global::Torderel.Framework.ActionModel.CommandExecuter)) as global::Torderel.Framework.ActionModel.CommandExecuter).CanExecuteAsync = false;
				global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.BuildActionStatus(actionManager0, actionSourceHost0, actionContext0, "Kasse.Last3ProcessingYears", rwBrowsingView, "Last3YearsStatus");
				global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.BuildActionStatus(actionManager0, actionSourceHost0, actionContext0, "Kasse.CurrentProcessingYear", rwBrowsingView, "StatusCurrentProcessingYear");
			}
			return rwBrowsingView;
		}

		public object TearDown(global::Torderel.Framework.ObjectBuilder.IBuilderContext context, object item, global::System.Type type)
		{
			global::Torderel.SolvaVel.Presentation.RwBrowsingView rwBrowsingView0 = (global::Torderel.SolvaVel.Presentation.RwBrowsingView) item;
			global::Torderel.Framework.ActionModel.IActionManager actionManager0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.ActionModel.IActionManager>(context, null);
			if (actionManager0 != null)
			{
				global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.RemoveActionContext(actionManager0.GetActionContextLevel("View"), rwBrowsingView0);
			}
			global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.HandleObjectBuiltNotification(context, rwBrowsingView0, true);
			global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.HandleSmartPart(context, type, rwBrowsingView0, null, true);
			global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.WorkItemModel.WorkItem>(context, null).EventTopics["topic://IActionManager/ActivateActionContext"].RemovePublication(rwBrowsingView0, "ActivateActionContext");
			return rwBrowsingView0;
		}
	}

	[GeneratedCode("DFL Zero Reflection Optimizer mgen.exe", "4.0.0.0")]
	public sealed class TorderelSolvaVelPresentationStartView_ZeroReflectionProvider : IZeroReflectionProvider
	{
		public object BuildUp(global::Torderel.Framework.ObjectBuilder.IBuilderContext context, global::System.Type typeToBuild, object alreadyExisting, string idToBuild)
		{
			global::Torderel.Framework.WorkItemModel.WorkItem workItem0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.WorkItemModel.WorkItem>(context, null);
			bool bool0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.IsSingleton(context, typeToBuild, idToBuild);
			if (bool0)
			{
				global::Torderel.Framework.ObjectBuilder.DependencyResolutionLocatorKey dependencyResolutionLocatorKey1 = new global::Torderel.Framework.ObjectBuilder.DependencyResolutionLocatorKey(typeToBuild, idToBuild);
				if (context.Locator.Contains(dependencyResolutionLocatorKey1, global::Torderel.Framework.ObjectBuilder.SearchMode.Local))
				{
					return context.Locator.Get(dependencyResolutionLocatorKey1);
				}
			}
			global::Torderel.SolvaVel.Presentation.StartView startView = (alreadyExisting != null) ? ((global::Torderel.SolvaVel.Presentation.StartView) alreadyExisting) : global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.HandleRemoteServiceCreation(context, typeToBuild, idToBuild) as global::Torderel.SolvaVel.Presentation.StartView ?? new global::Torderel.SolvaVel.Presentation.StartView(workItem0.Services.Get<global::Torderel.Framework.PresentationModel.UIWorkItem>(true), workItem0.Services.Get<global::Torderel.Framework.ResourceDataModel.IResourceDataManager>(true));
			if (bool0)
			{
				global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.RegisterObject(context, typeToBuild, startView, idToBuild);
			}
			global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.HandleSmartPart(context, typeToBuild, startView, idToBuild, false);
			global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.HandleObjectBuiltNotification(context, startView, false);
			global::Torderel.Framework.ActionModel.IActionManager actionManager0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.ActionModel.IActionManager>(context, null);
			global::Torderel.Framework.ActionModel.IActionSourceHost actionSourceHost0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.ActionModel.IActionSourceHost>(context, null);
			object o0 = startView.Schliessen;
			if (o0 != null)
			{
				global::Torderel.Framework.ActionModel.IActionSource actionSource0 = global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.BuildActionSource(actionManager0, actionSourceHost0, "File.Exit");
				actionSource0.AddNewActionTargetBinding(o0, "Click");
				actionSource0.AddNewActionStatusBinding(o0, "Enabled", "Executable");
			}
			return startView;
		}

		public object TearDown(global::Torderel.Framework.ObjectBuilder.IBuilderContext context, object item, global::System.Type type)
		{
			global::Torderel.SolvaVel.Presentation.StartView startView0 = (global::Torderel.SolvaVel.Presentation.StartView) item;
			global::Torderel.Framework.ActionModel.IActionManager actionManager0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.ActionModel.IActionManager>(context, null);
			if (actionManager0 != null)
			{
				global::Torderel.Framework.ActionModel.IActionSourceHost actionSourceHost0 = global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.GetItem<global::Torderel.Framework.ActionModel.IActionSourceHost>(context, null);
				object o0 = startView0.Schliessen;
				if (o0 != null)
				{
					global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.RemoveActionSourceBindings(global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.BuildActionSource(actionManager0, actionSourceHost0, "File.Exit"), o0);
				}
			}
			global::Torderel.Framework.ObjectBuilder.ZeroReflectionHelper.HandleObjectBuiltNotification(context, startView0, true);
			global::Torderel.Framework.ObjectBuilder.ExtendedZeroReflectionHelper.HandleSmartPart(context, type, startView0, null, true);
			return startView0;
		}
	}
}
