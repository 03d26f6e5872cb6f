namespace Alrato.Data.Entities {
    using System.Runtime.CompilerServices;
    using DataObjects.NET;
    using DataObjects.NET.Attributes;
    using DataObjects.NET.Security;
    
    /// <summary>
    /// Записи в журнале ошибок.
    /// </summary>
    [NotVersionizedAttribute()]
    public abstract class ErrorLog : DataObject {
        
        /// <summary>
        /// Дата и время события.
        /// </summary>
        public abstract System.DateTime Date {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        
        /// <summary>
        /// Пользователь, вызвавший ошибку.
        /// </summary>
        [NullableAttribute()]
        public abstract User User {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        
        /// <summary>
        /// Порожденное исключение.
        /// </summary>
        public abstract System.Exception Exception {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        
        /// <summary>
        /// Дополнительное описание ошибки.
        /// </summary>
        [NullableAttribute()]
        public abstract string Description {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        
        /// <summary>
        /// Every error record has the security service's error log container as its security
        /// parent. The lookup runs with security disabled, so reading it needs no permissions on
        /// that container.
        /// </summary>
        public override DataObject SecurityParent {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                using(System.IDisposable disabler = CreateSecurityDisabler() ) {
                return ServiceShortcuts.GetSecurityService(Session).ErrorLogContainer;
            }
                
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCreate() {
            // The parameterless creation path always throws. Records must be created through an
            // overload that supplies the user and the exception.
            throw new System.ArgumentException("ErrorLog.OnCreate() - Use overload");
        }
        
        /// <summary>
        /// Используется для создания новой записи в журнале ошибок.
        /// Проверка прав доступа не требуется и отключена.
        /// </summary>
        /// <param name="user">Пользователь вызвавший ошибку.</param>
        /// <param name="exception">Порожденное исключение.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(User user, System.Exception exception) {
            // The two-argument overload stores a null description, which the Nullable attribute
            // allows.
            OnCreate(user, exception, null);
        }
        
        /// <summary>
        /// Используется для создания новой записи в журнале ошибок.
        /// Проверка прав доступа не требуется и отключена.
        /// </summary>
        /// <param name="user">Пользователь вызвавший ошибку.</param>
        /// <param name="exception">Порожденное исключение.</param>
        /// <param name="description">Дополнительное описание ошибки.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(User user, System.Exception exception, string description) {
            // All fields are set with security checks disabled. They are set before
            // base.OnCreate(), so the record is complete when the base creation logic runs.
            using(System.IDisposable disabler = CreateSecurityDisabler() ) {
                // Uses local machine time, not UTC.
                SetProperty("Date", System.DateTime.Now);
                SetProperty("User", user);
                SetProperty("Exception", exception);
                SetProperty("Description", description);
                base.OnCreate();
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() {
            // Requires a non-null Exception. Output looks like "<Date>: <Message> (<Source>)",
            // with Date in the current culture's format.
            return this.Date + ": " + this.Exception.Message + " (" + this.Exception.Source + ")";
        }
    }
}
