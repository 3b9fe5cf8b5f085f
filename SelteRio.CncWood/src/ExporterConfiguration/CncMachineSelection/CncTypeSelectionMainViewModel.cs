/*
 * Lets the user pick the CNC machine. The list offers every CncType value, and ViewLoaded loads
 * the saved settings and selects their machine. OK writes the choice back into those settings,
 * saves them and closes the view with true. ViewLoaded must run before OK, since Ok writes into
 * the settings object that ViewLoaded loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SelteRio.ElementExtentions.StorageClasses.CNC.DataClasses;
using SelteRio.Repository.Repositories.Interfaces;
using SelteRio.Wpf.Extensions.Base;

namespace SelteRio.CncWood.ExporterConfiguration.CncMachineSelection;

/// <summary>
/// View model of CncTypeSelectionMainView: offers the machines, starts on the saved one, and on OK
/// saves the chosen one.
/// </summary>
public class CncTypeSelectionMainViewModel : ViewModelBaseWithUIValidation
{
    private readonly IRepository<CncTypeSelectionSettings> _repository;
    private CncTypeSelectionSettings _settings;
    private CncType _selectedMachine;

    public CncTypeSelectionMainViewModel(IRepository<CncTypeSelectionSettings> repository)
    {
        _repository = repository;
        OkCommand = new RelayCommandWithRS(_ => Ok());
        // Closing saves nothing.
        CloseCommand = new RelayCommandWithRS(_ => CloseView(false));
    }

    /// <summary>
    /// The list is built from the enum, so a new CncType value is offered without other changes.
    /// </summary>
    public List<CncType> AvailableMachines { get; } = Enum.GetValues(typeof(CncType)).Cast<CncType>().ToList();

    public CncType SelectedMachine
    {
        get { return _selectedMachine; }
        set { SetProperty(ref _selectedMachine, value); }
    }

    public ICommand OkCommand { get; }

    public ICommand CloseCommand { get; }

    public void ViewLoaded()
    {
        _settings = _repository.Load();
        SelectedMachine = _settings.CncMachineSettings.CncMachine;
    }

    private void Ok()
    {
        _settings.CncMachineSettings.CncMachine = SelectedMachine;
        _repository.Save(_settings);
        CloseView(true);
    }
}
