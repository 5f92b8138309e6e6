/*
 * Holds only the service locator, with no commands or bindable properties of its own.
 */
using Xamarin.Forms;
using XamarinUniversity.Interfaces;
using XamarinUniversity.Services;
using XamarinUniversity.Infrastructure;
using BraraVo.Enums;
using BraraVo.Models;
using System.Windows;
using BraraVo.Domain.Entities;
using BraraVo.Domain;

namespace BraraVo.ViewModels
{
    class WystawcyViewModel : SimpleViewModel
    {
        private readonly IDependencyService _serviceLocator;


        public WystawcyViewModel(IDependencyService serviceLocator)
        {
            _serviceLocator = serviceLocator;
        }

        /// <summary>
        /// The parameterless constructor supplies a DependencyServiceWrapper as the locator.
        /// </summary>
        public WystawcyViewModel()
            : this(new DependencyServiceWrapper())
        {
        }


    }
}
